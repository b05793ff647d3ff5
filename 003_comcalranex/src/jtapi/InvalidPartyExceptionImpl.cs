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
		internal int cause;

		// Returns 0 for every instance; the name and description accessors below return null.
		public virtual int getErrorCode()
		{
			return 0;
		}

		[LineNumberTable(45)]
		public virtual string getErrorName(int errorCode)
		{
			return null;
		}

		[LineNumberTable(49)]
		public virtual string getErrorName()
		{
			return null;
		}

		[LineNumberTable(54)]
		public virtual string getErrorDescription(int errorCode)
		{
			return null;
		}

		[LineNumberTable(58)]
		public virtual string getErrorDescription()
		{
			return null;
		}
	}
}
