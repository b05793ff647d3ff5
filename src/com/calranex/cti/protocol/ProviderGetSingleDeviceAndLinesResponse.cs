/*
 * Defines a serializable response that adds no instance fields of its own here, and readies
 * metadata for its class once, in the static constructor. That constructor touches the base
 * Response type first. It then resolves the java.lang.Class for this type, reusing ResponseClass
 * if it is already set, passes it to ProtocolElement.calculateSerializableFields and keeps the
 * resulting Field array in serializableFields.
 */
namespace com.calranex.cti.protocol {
    using System;

    using global::java.lang.reflect;
    
    
    [Serializable()]
    public sealed partial class ProviderGetSingleDeviceAndLinesResponse : com.calranex.cti.protocol.Response {
        
        /// <summary>
        /// Static, so all instances share one array and it is not part of any instance's serialized
        /// state.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        internal static global::java.lang.Class ResponseClass;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(15)]
        static ProviderGetSingleDeviceAndLinesResponse() {
            com.calranex.cti.protocol.Response.EnsureLoaded();
            global::java.lang.Class t;
            // ResponseClass is internal, so other code in the assembly may fill it first;
            // LoadClass is called with the full class name only while the field is still null.
            if (ProviderGetSingleDeviceAndLinesResponse.ResponseClass == null) {
                t = ProviderGetSingleDeviceAndLinesResponse.LoadClass("com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesResponse");
                ProviderGetSingleDeviceAndLinesResponse.ResponseClass = t;
            }
            else {
                t = ProviderGetSingleDeviceAndLinesResponse.ResponseClass;
            }
            ProviderGetSingleDeviceAndLinesResponse.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
