/*
 * Defines a serializable provider event whose public fields hold counts, flags, identifiers and
 * text. Its static constructor runs once per type. It first calls ProviderEvent.EnsureLoaded so
 * the base type is set up. It then resolves this class's java.lang.Class, reusing EventClass when
 * it is already set and otherwise loading it by name. Last, it caches the Field array that
 * ProtocolElement.calculateSerializableFields computes from that class.
 */
namespace com.calranex.cti.protocol {
    using System;
    
    using global::java.lang.reflect;
    
    [Serializable()]
    public sealed partial class ProviderOpenCompletedEvent : com.calranex.cti.protocol.ProviderEvent {
        
        public int reason;
        
        public int sequenceNumber;
        
        public string providerInfoString;
        
        public int clientHeartbeat;
        
        public int serverHeartbeat;
        
        public string failureDescription;
        
        public bool bMonitorCallParkDNs;
        
        public int providerId;
        
        public int precedenceValue;
        
        public bool canSupportIPv6;
        
        /// <summary>
        /// Typed UnicodeString, while every other text field of this event is a plain string; keep
        /// that type if the field is renamed or moved.
        /// </summary>
        public UnicodeString loginUserName;
        
        public int daysUntilPasswordExpiry;
        
        public int totalControllableDevices;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        /// <summary>
        /// Internal and static: one cached class object shared across the assembly; the static
        /// constructor fills it only when it is still null.
        /// </summary>
        internal static global::java.lang.Class EventClass;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        /// <summary>
        /// Runs once, the first time the type is used; a call to EnsureLoaded is enough to start
        /// it, because that method does nothing itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(33)]
        static ProviderOpenCompletedEvent() {
            com.calranex.cti.protocol.ProviderEvent.EnsureLoaded();
            global::java.lang.Class t;
            // When another part of the assembly has set EventClass already, that object is reused
            // and LoadClass is skipped.
            if (ProviderOpenCompletedEvent.EventClass == null) {
                t = ProviderOpenCompletedEvent.LoadClass("com.calranex.cti.protocol.ProviderOpenCompletedEvent");
                ProviderOpenCompletedEvent.EventClass = t;
            }
            else {
                t = ProviderOpenCompletedEvent.EventClass;
            }
            // Must come after the class object is known, because the Field array is computed from
            // it.
            ProviderOpenCompletedEvent.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
