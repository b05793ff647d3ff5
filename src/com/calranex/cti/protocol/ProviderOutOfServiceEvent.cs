/*
 * Defines a serializable provider event with no instance fields of its own here, plus a public
 * integer constant. Its static constructor first calls ProviderEvent.EnsureLoaded. It then
 * resolves this class's java.lang.Class, reusing EventClass when it is already set, and stores in
 * serializableFields the Field array that ProtocolElement.calculateSerializableFields returns.
 */
namespace com.calranex.cti.protocol {
    using System;

    using global::java.lang.reflect;
    
    [Serializable()]
    public sealed partial class ProviderOutOfServiceEvent : com.calranex.cti.protocol.ProviderEvent {
        
        /// <summary>
        /// A const, so its value is copied into any code that uses it when that code is compiled;
        /// if the value changes, that code has to be rebuilt.
        /// </summary>
        public const int PROVIDER_OUT_OF_SERVICE_EVENT = 200;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        /// <summary>
        /// Internal and static: one class object is cached for the assembly, and it is filled only
        /// while it is null.
        /// </summary>
        internal static global::java.lang.Class EventClass;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(21)]
        static ProviderOutOfServiceEvent() {
            com.calranex.cti.protocol.ProviderEvent.EnsureLoaded();
            global::java.lang.Class t;
            // Takes the cached class object when one exists, so LoadClass is not called a second
            // time.
            if (ProviderOutOfServiceEvent.EventClass == null) {
                t = ProviderOutOfServiceEvent.LoadClass("com.calranex.cti.protocol.ProviderOutOfServiceEvent");
                ProviderOutOfServiceEvent.EventClass = t;
            }
            else {
                t = ProviderOutOfServiceEvent.EventClass;
            }
            ProviderOutOfServiceEvent.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
