/*
 * Client manager contract with the CAPF server port, two 90000 timeouts and a shared trace module
 * instance.
 */
using System.Runtime.CompilerServices;
using java.security.cert;
using com.calranex.services.CAPFClient.client.implementation;
using IKVM.Attributes;

namespace com.calranex.services.CAPFClient.client
{
	[Implements(new string[]
	{
		"com.calranex.services.CAPFClient.CAPFClient"
	})]
	public interface CAPFClientMgr : CAPFClient
	{
		public const int CAPF_SERVER_PORT = 3804;

		public const long EVENT_TIMEOUT = 90000L;

		public const long RECONNECT_TIMEOUT = 90000L;

		public static readonly CAPFTraceModule OUT = new CAPFTraceModule();

		// Reports the CAPF protocol version as one byte.
		byte getCAPFProtocolVersion();

		[HideFromJava]
		public static class __Fields
		{
			public const int CAPF_SERVER_PORT = 3804;

			public const long EVENT_TIMEOUT = 90000L;

			public const long RECONNECT_TIMEOUT = 90000L;

			public static readonly CAPFTraceModule OUT;

			[MethodImpl(MethodImplOptions.NoInlining)]
			static __Fields()
			{
				// Copies the interface's instance, so both names refer to the same trace module.
				OUT = CAPFClientMgr.OUT;
			}
		}
	}
}
