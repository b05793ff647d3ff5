/*
 * Defines a serializable response that declares no instance fields of its own here. Its static
 * constructor prepares metadata for the class once. It first calls Response.EnsureLoaded, then
 * resolves this class's java.lang.Class, reusing ResponseClass when it is already set. Last, it
 * stores the Field array that ProtocolElement.calculateSerializableFields returns for that class.
 */
namespace com.calranex.cti.protocol {
    using System;

    using global::java.lang.reflect;
    
    
    [Serializable()]
    public sealed partial class ProviderPickupNotificationRegisterResponse : com.calranex.cti.protocol.Response {
        
        /// <summary>
        /// Static, so one array serves every instance and is never part of any instance's
        /// serialized state.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        internal static global::java.lang.Class ResponseClass;
        
        /// <summary>
        /// The body is empty; calling it only makes sure the static constructor below has run, and
        /// NoInlining keeps it a real call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(14)]
        static ProviderPickupNotificationRegisterResponse() {
            com.calranex.cti.protocol.Response.EnsureLoaded();
            global::java.lang.Class t;
            // Calls LoadClass only while ResponseClass is still null; otherwise it reuses the
            // object already stored there.
            if (ProviderPickupNotificationRegisterResponse.ResponseClass == null) {
                t = ProviderPickupNotificationRegisterResponse.LoadClass("com.calranex.cti.protocol.ProviderPickupNotificationRegisterResponse");
                ProviderPickupNotificationRegisterResponse.ResponseClass = t;
            }
            else {
                t = ProviderPickupNotificationRegisterResponse.ResponseClass;
            }
            ProviderPickupNotificationRegisterResponse.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
