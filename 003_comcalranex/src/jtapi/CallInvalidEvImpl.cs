#pragma warning disable 1591

namespace com.calranex.jtapi
{
	/// <summary>
	/// Lists the Java interface name so Java code sees this class as implementing CallInvalidEv.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"javax.telephony.events.CallInvalidEv"
	})]
	public sealed class CallInvalidEvImpl : global::com.calranex.jtapi.CallEvImpl
		, global::javax.telephony.events.CallInvalidEv
	{
		// Empty. Calling it makes this type's static constructor run first.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
		public static void Reserved()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getID()
		{
			return default(int);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.HideFromJavaAttribute]
		static CallInvalidEvImpl()
		{
			// Runs once, before this type is first used, calling the start-up hooks in this order.
			global::RuntimeBootstrap.BootstrapInitializer.Initialize();
			global::RuntimeSupport.AssemblyLoader.EnsureStarted();
			global::Startup.Bootstrapper.Warmup();
			// Calling a static member of the base makes CallEvImpl's static constructor run too.
			global::com.calranex.jtapi.CallEvImpl.Reserved();
		}
	}
}

#pragma warning restore 1591
