/*
 * Creates a TraceManagerImpl for each module registered and appends it to a shared static list, so
 * getModules can enumerate every manager created so far. The shorter registerModule overloads
 * forward null for the sub-facilities, and the single-argument form also forwards null for the
 * writer manager. Access to the list is serialized by locking on the list object itself.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.calranex.services.tracing.implementation;


namespace com.calranex.services.tracing
{
	public class TraceManagerFactory : global::java.lang.Object
	{
		internal static global::com.calranex.cti.util.VectorLight modules;

		[LineNumberTable(46)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TraceManager registerModule(TraceModule module, TraceWriterManager traceWriterManager)
		{
			return TraceManagerFactory.registerModule(module, null, traceWriterManager);
		}

		[LineNumberTable(new byte[]
		{
			159,
			177,
			108,
			107,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TraceManager registerModule(TraceModule module, string[] subFacilities, TraceWriterManager traceWriterManager)
		{
			TraceManager traceManager = new TraceManagerImpl(module, subFacilities, traceWriterManager);
			// The manager is built outside the lock; only the append is serialized.
			global::System.Threading.Monitor.Enter(TraceManagerFactory.modules);
			try
			{
				TraceManagerFactory.modules.addElement(traceManager);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(TraceManagerFactory.modules);
			}
			return traceManager;
		}

		/// <summary>
		/// Private, so the class is used only through its static methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			168,
			136
		})]
		private TraceManagerFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(54)]
		public static TraceManager registerModule(TraceModule module)
		{
			return TraceManagerFactory.registerModule(module, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			11,
			108,
			112
		})]
		public static global::java.util.Enumeration getModules()
		{
			global::System.Threading.Monitor.Enter(TraceManagerFactory.modules);
			global::java.util.Enumeration result;
			try
			{
				// The enumeration is created under the lock, but callers iterate it after the lock
				// is released.
				result = TraceManagerFactory.modules.enumerate();
			}
			finally
			{
				global::System.Threading.Monitor.Exit(TraceManagerFactory.modules);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(24)]
		static TraceManagerFactory()
		{
			TraceManagerFactory.modules = new global::com.calranex.cti.util.VectorLight();
		}
	}
}
