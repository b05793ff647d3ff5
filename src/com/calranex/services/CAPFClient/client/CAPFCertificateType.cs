/*
 * Certificate type codes; the handler stores a certificate only when its type is FIELDINSTALLED.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.calranex.services.CAPFClient.client
{
	public interface CAPFCertificateType
	{
		public const byte FIELDINSTALLED = 1;

		public const byte MANUFACTURINGINSTALLED = 2;

		[HideFromJava]
		public static class __Fields
		{
			/// <summary>
			/// Repeats the interface values, and both sets must stay equal.
			/// </summary>
			public const byte FIELDINSTALLED = 1;

			public const byte MANUFACTURINGINSTALLED = 2;
		}
	}
}
