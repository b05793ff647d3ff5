using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;
using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	[SourceFile("CTQF")]
	[Implements(new string[]
	{
		"javax.telephony.events.CallInvalidEv"
	})]
	public sealed class CallInvalidEvImpl : CallEvImpl, CallInvalidEv, CallEv, Ev
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void crp()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CallInvalidEvImpl(Call call, int cause, int metaCode, int flags) : base("CallInvalidEv", call, cause, metaCode, flags)
		{
		}

		public sealed override int getID()
		{
			// Fixed event type number for this event, the same for every instance regardless of
			// call, cause or codes.
			return 102;
		}

		[HideFromJava]
		static CallInvalidEvImpl()
		{
			// Runs the base class's static setup before this type is first used.
			CallEvImpl.cqc();
		}
	}
}
