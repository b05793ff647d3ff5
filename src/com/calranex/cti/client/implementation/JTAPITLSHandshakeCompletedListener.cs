/*
 * Handshake listener that writes one debug trace line per completed TLS handshake, giving the peer
 * principal and the negotiated cipher suite.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using com.calranex.cti.util;

namespace com.calranex.cti.client.implementation
{
	[Implements(new string[] { "javax.net.ssl.HandshakeCompletedListener" })]
	public class JTAPITLSHandshakeCompletedListener : global::java.lang.Object, javax.net.ssl.HandshakeCompletedListener, java.util.EventListener
	{
		private CTITraceModule @out;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 166, 8, 167, 103 })]
		public JTAPITLSHandshakeCompletedListener(CTITraceModule traceModule)
		{
			@out = traceModule;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 172, 109, 159, 8 })]
		public virtual void handshakeCompleted(javax.net.ssl.HandshakeCompletedEvent @event)
		{
			// The check comes first so the message is not built when debug tracing is off.
			// getPeerPrincipal throws SSLPeerUnverifiedException when the peer was not verified.
			if (@out.ctiImplDebugTraceEnabled())
			{
				@out.ctiImplDebugTrace(new java.lang.StringBuffer().append("TLS handshake completed with ").append(@event.getPeerPrincipal()).append(": ").append(@event.getCipherSuite()).toString());
			}
		}
	}
}
