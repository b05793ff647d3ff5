/*
 * Carries a numeric cause with an invalid-party exception. The no-argument accessors pass the
 * stored cause to JTAPIDecoder, while the overloads that take an int decode any code without
 * reading the instance.
 */
using System;
using com.calranex.jtapi.extensions;
using IKVM.Attributes;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Reports an invalid party through the CalranexJtapiException interface, with error code, name
	/// and description accessors.
	/// </summary>
	[Serializable]
	[IKVM.Attributes.Implements(new string[]
	{
		"com.calranex.jtapi.extensions.CalranexJtapiException"
	})]
	public class InvalidPartyExceptionImpl : javax.telephony.InvalidPartyException, CalranexJtapiException
	{
		// Stays 0 unless a constructor that takes a cause sets it, and 0 is not in the decoder's
		// table.
		internal int cause;

		public InvalidPartyExceptionImpl(string s, int cause) : base(s)
		{
			this.cause = cause;
		}

		public InvalidPartyExceptionImpl(string s) : base(s)
		{
		}

		public InvalidPartyExceptionImpl() : base(string.Empty)
		{
		}

		public InvalidPartyExceptionImpl(int cause) : base(string.Empty)
		{
			this.cause = cause;
		}

		public virtual int getErrorCode()
		{
			return cause;
		}

		[LineNumberTable(45)]
		public virtual string getErrorName(int errorCode)
		{
			return JTAPIDecoder.getErrorName(errorCode);
		}

		[LineNumberTable(49)]
		public virtual string getErrorName()
		{
			return JTAPIDecoder.getErrorName(cause);
		}

		[LineNumberTable(54)]
		public virtual string getErrorDescription(int errorCode)
		{
			// An unknown code comes back as "Unknown error " followed by the number, not as null.
			return JTAPIDecoder.getErrorDescription(errorCode);
		}

		[LineNumberTable(58)]
		public virtual string getErrorDescription()
		{
			return JTAPIDecoder.getErrorDescription(cause);
		}
	}
}
