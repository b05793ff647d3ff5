/*
 * Adds a local on/off switch to a trace. isEnabled reports true when enable was called or when the
 * base class's own tracing is on, so disable alone cannot silence tracing that the base enables.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace com.calranex.services.tracing.implementation
{
	[Implements(new string[]
	{
		"com.calranex.services.tracing.ConditionalTrace"
	})]
	public sealed partial class ConditionalTraceImpl : TraceImpl, global::com.calranex.services.tracing.ConditionalTrace, global::com.calranex.services.tracing.Trace
	{
		private bool enabled;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void enable()
		{
			this.enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void disable()
		{
			this.enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(40)]
		public override bool isEnabled()
		{
			return this.enabled || base.tracingEnabled();
		}
	}
}
