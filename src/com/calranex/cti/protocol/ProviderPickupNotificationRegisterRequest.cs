/*
 * Defines a serializable request that carries a pickup group number and partition as two strings.
 * Its static constructor runs once per type. It first calls Request.EnsureLoaded so the base type
 * is ready. It then resolves this class's java.lang.Class, reusing RequestClass when it is set and
 * otherwise loading it by full name, and keeps the Field array that
 * ProtocolElement.calculateSerializableFields computes from it.
 */
namespace com.calranex.cti.protocol {
    using System;

    using global::java.lang.reflect;
    
    
    [Serializable()]
    public sealed partial class ProviderPickupNotificationRegisterRequest : com.calranex.cti.protocol.Request {
        
        /// <summary>
        /// This number and partition pair appears with the same names and types in the unregister
        /// request and in the registration-closed event.
        /// </summary>
        public string pickupGroupNumber;
        
        public string pickupGroupPartition;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        /// <summary>
        /// Internal and static, so code anywhere in the assembly can set it before the static
        /// constructor runs.
        /// </summary>
        internal static global::java.lang.Class RequestClass;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(20)]
        static ProviderPickupNotificationRegisterRequest() {
            com.calranex.cti.protocol.Request.EnsureLoaded();
            global::java.lang.Class t;
            // When RequestClass is still null, the class is loaded by its full name and cached
            // here.
            if (ProviderPickupNotificationRegisterRequest.RequestClass == null) {
                t = ProviderPickupNotificationRegisterRequest.LoadClass("com.calranex.cti.protocol.ProviderPickupNotificationRegisterRequest");
                ProviderPickupNotificationRegisterRequest.RequestClass = t;
            }
            else {
                t = ProviderPickupNotificationRegisterRequest.RequestClass;
            }
            // Needs t to be set on both branches above; it runs after them.
            ProviderPickupNotificationRegisterRequest.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
