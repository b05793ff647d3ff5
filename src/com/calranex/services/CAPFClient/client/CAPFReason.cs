/*
 * Reason codes, 1 to 16 with no zero, carried as the code byte of CAPF replies. The handler sends
 * SUCCESS, UNSPECIFIED when no certificate matches, KEY_GEN_FAIL, CERT_UPDATE_FAIL,
 * INVALID_ENCRYPT_OPERATION and WRONG_CERT_TYPE; the other codes are not sent by the handler. A
 * value sent on the wire must keep its number, so codes are appended rather than renumbered.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.calranex.services.CAPFClient.client
{
	public interface CAPFReason
	{
		public const byte CAPF_REASON_SUCCESS = 1;

		public const byte CAPF_REASON_UNSPECIFIED = 2;

		public const byte CAPF_REASON_RESOURCE_NOT_AVAILABLE = 3;

		public const byte CAPF_REASON_MANDATORY_IE_MISSING = 4;

		public const byte CAPF_REASON_KEY_GEN_FAIL = 5;

		public const byte CAPF_REASON_CERT_GEN_FAIL = 6;

		public const byte CAPF_REASON_AUTH_FAIL = 7;

		public const byte CAPF_REASON_BUSY = 8;

		public const byte CAPF_REASON_INTERNAL_FAILURE = 9;

		public const byte CAPF_REASON_CERT_UPDATE_FAIL = 10;

		public const byte CAPF_REASON_CA_CONN_FAILURE = 11;

		public const byte CAPF_REASON_INVALID_ENCRYPT_OPERATION = 12;

		public const byte CAPF_REASON_CLIENT_TERMINATION = 13;

		public const byte CAPF_REASON_USER_CANCEL = 14;

		public const byte CAPF_REASON_TIMEOUT = 15;

		public const byte CAPF_REASON_WRONG_CERT_TYPE = 16;

		[HideFromJava]
		public static class __Fields
		{
			/// <summary>
			/// Repeats every interface value, and each pair must stay equal.
			/// </summary>
			public const byte CAPF_REASON_SUCCESS = 1;

			public const byte CAPF_REASON_UNSPECIFIED = 2;

			public const byte CAPF_REASON_RESOURCE_NOT_AVAILABLE = 3;

			public const byte CAPF_REASON_MANDATORY_IE_MISSING = 4;

			public const byte CAPF_REASON_KEY_GEN_FAIL = 5;

			public const byte CAPF_REASON_CERT_GEN_FAIL = 6;

			public const byte CAPF_REASON_AUTH_FAIL = 7;

			public const byte CAPF_REASON_BUSY = 8;

			public const byte CAPF_REASON_INTERNAL_FAILURE = 9;

			public const byte CAPF_REASON_CERT_UPDATE_FAIL = 10;

			public const byte CAPF_REASON_CA_CONN_FAILURE = 11;

			public const byte CAPF_REASON_INVALID_ENCRYPT_OPERATION = 12;

			public const byte CAPF_REASON_CLIENT_TERMINATION = 13;

			public const byte CAPF_REASON_USER_CANCEL = 14;

			public const byte CAPF_REASON_TIMEOUT = 15;

			public const byte CAPF_REASON_WRONG_CERT_TYPE = 16;
		}
	}
}
