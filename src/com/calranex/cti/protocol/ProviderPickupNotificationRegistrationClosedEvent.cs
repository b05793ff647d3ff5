/*
 * Defines a serializable provider event that holds an integer reason plus a pickup group number
 * and partition. Its static constructor runs once per type. It first calls
 * ProviderEvent.EnsureLoaded so the base type comes first. It then resolves this class's
 * java.lang.Class, reusing EventClass if it is set and otherwise loading it by full name, and
 * caches the Field array that ProtocolElement.calculateSerializableFields computes.
 */
namespace com.calranex.cti.protocol {
    using System;

    using global::java.lang.reflect;
    
    [Serializable()]
    public sealed partial class ProviderPickupNotificationRegistrationClosedEvent : com.calranex.cti.protocol.ProviderEvent {
        
        /// <summary>
        /// A plain int; the range of its values is not checked in this class.
        /// </summary>
        public int reason;
        
        /// <summary>
        /// Same name and type as the pickup group fields of the register and unregister requests.
        /// </summary>
        public string pickupGroupNumber;
        
        public string pickupGroupPartition;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        /// <summary>
        /// Internal and static, shared by the assembly; the constructor fills it only when it is
        /// null.
        /// </summary>
        internal static global::java.lang.Class EventClass;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        static ProviderPickupNotificationRegistrationClosedEvent() {
            com.calranex.cti.protocol.ProviderEvent.EnsureLoaded();
            global::java.lang.Class t;
            // If code elsewhere has already cached the class object, it is reused instead of being
            // loaded again.
            if (ProviderPickupNotificationRegistrationClosedEvent.EventClass == null) {
                t = ProviderPickupNotificationRegistrationClosedEvent.LoadClass("com.calranex.cti.protocol.ProviderPickupNotificationRegistrationClosedEvent");
                ProviderPickupNotificationRegistrationClosedEvent.EventClass = t;
            }
            else {
                t = ProviderPickupNotificationRegistrationClosedEvent.EventClass;
            }
            ProviderPickupNotificationRegistrationClosedEvent.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
