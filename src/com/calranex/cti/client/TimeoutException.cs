/*
 * CCNException subtype, built empty or with an hresult code and message.
 */
using System;

namespace com.calranex.cti.client
{
	[Serializable]
	public class TimeoutException : CCNException
	{
		public TimeoutException()
		{
		}

		public TimeoutException(int hresult, string message) : base(hresult, message)
		{
		}
	}
}
