/*
 * Names the authentication methods a CAPF authorization request can ask for; the handler answers 1
 * with an encrypted random and 2 with a string.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.calranex.services.CAPFClient.client
{
	public interface CAPFAuthenticationType
	{
		public const byte NOAUTHENTICATION = 0;

		public const byte DIGITALSIGNATURE = 1;

		public const byte AUTHENTICATIONSTRING = 2;

		[HideFromJava]
		public static class __Fields
		{
			/// <summary>
			/// Repeats the interface values, and the two sets must stay equal.
			/// </summary>
			public const byte NOAUTHENTICATION = 0;

			public const byte DIGITALSIGNATURE = 1;

			public const byte AUTHENTICATIONSTRING = 2;
		}
	}
}
