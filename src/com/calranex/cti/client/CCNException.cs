using System;

namespace com.calranex.cti.client
{
	/// <summary>
	/// A failure of the CTI client, with its error code (an HRESULT-style value such as the
	/// reason the CTI Manager gives) and its description.
	/// </summary>
	[Serializable]
	public class CCNException : java.lang.Exception
	{
		private readonly int hresult;

		public CCNException()
		{
		}

		public CCNException(string message) : base(message)
		{
		}

		public CCNException(int hresult)
		{
			this.hresult = hresult;
		}

		public CCNException(int hresult, string message) : base(message)
		{
			this.hresult = hresult;
		}

		public virtual int getHResult()
		{
			return hresult;
		}
	}
}
