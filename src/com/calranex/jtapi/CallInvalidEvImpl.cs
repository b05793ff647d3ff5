/*
 * Represents the event reporting that a call has become invalid, handing the call, cause, meta
 * code and reason to the call-event base under the name "CallInvalidEv".
 */
namespace com.calranex.jtapi {
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "javax.telephony.events.CallInvalidEv" })]
    [global::IKVM.Attributes.SourceFileAttribute("CTQF")]
    public sealed class CallInvalidEvImpl : CallEvImpl, global::javax.telephony.events.CallInvalidEv, global::javax.telephony.events.CallEv, global::javax.telephony.events.Ev {
        // Calling this empty method forces this type's static constructor to run, and NoInlining
        // keeps the call from being dropped.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void EnsureLoaded() { }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CallInvalidEvImpl(global::javax.telephony.Call call, int cause, int metaCode, int reason)
          : base("CallInvalidEv", call, cause, metaCode, reason) { }
        // Every instance returns the same identifier, 102, regardless of its cause or reason.
        public sealed override int getID() { return 102; }
        // Initializes CallEvImpl before this type is used.
        [global::IKVM.Attributes.HideFromJavaAttribute]
        static CallInvalidEvImpl() { global::com.calranex.jtapi.CallEvImpl.EnsureLoaded(); }
    }
}
