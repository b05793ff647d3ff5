/*
 * Out-of-service error as a CCNException, built with no message or with one.
 */
using System;

namespace com.calranex.cti.client
{
	[Serializable]
	public class OutOfServiceException : CCNException
	{
		public OutOfServiceException()
		{
		}

		public OutOfServiceException(string message) : base(message)
		{
		}
	}
}
