/*
 * Carries a numeric cause alongside an invalid-argument exception and turns it into text on
 * request. The constructors set the message and, optionally, the cause. The accessors return the
 * stored cause, or pass it or a caller-supplied code to JTAPIDecoder for a name and a description,
 * so the class itself holds no lookup table.
 */
using System;
using com.calranex.jtapi.extensions;
using IKVM.Attributes;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Exposes javax.telephony.InvalidArgumentException through the CalranexJtapiException interface,
	/// so callers can ask it for an error code, an error name and a description.
	/// </summary>
	[Serializable]
	[Implements(new string[]
	{
		"com.calranex.jtapi.extensions.CalranexJtapiException"
	})]
	public class InvalidArgumentExceptionImpl : javax.telephony.InvalidArgumentException, CalranexJtapiException
	{
		// The error code returned by getErrorCode. It stays 0 when a constructor without a cause
		// is used.
		internal int cause;

		[LineNumberTable(new byte[]
		{
			159,
			177,
			105,
			103
		})]
		public InvalidArgumentExceptionImpl(string s, int cause) : base(s)
		{
			this.cause = cause;
		}

		[LineNumberTable(new byte[]
		{
			159,
			167,
			105,
			103
		})]
		public InvalidArgumentExceptionImpl(string s) : base(s)
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			162,
			104,
			103
		})]
		public InvalidArgumentExceptionImpl() : base(string.Empty)
		{
		}

		// An empty message is passed to the base, so only the code describes the error.
		[LineNumberTable(new byte[]
		{
			159,
			172,
			104,
			103
		})]
		public InvalidArgumentExceptionImpl(int cause) : base(string.Empty)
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
			// This overload ignores cause and decodes whatever code the caller passes.
			return JTAPIDecoder.getErrorName(errorCode);
		}

		[LineNumberTable(49)]
		public virtual string getErrorName()
		{
			// With cause 0 the decoder finds no table entry and returns "0". For the same cause,
			// getErrorDescription() gives "Unknown error 0".
			return JTAPIDecoder.getErrorName(cause);
		}

		[LineNumberTable(54)]
		public virtual string getErrorDescription(int errorCode)
		{
			return JTAPIDecoder.getErrorDescription(errorCode);
		}

		[LineNumberTable(58)]
		public virtual string getErrorDescription()
		{
			return JTAPIDecoder.getErrorDescription(cause);
		}

		// Deserialization constructor for a Serializable exception; it hands both arguments to the
		// base type.
		[HideFromJava]
		protected InvalidArgumentExceptionImpl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
