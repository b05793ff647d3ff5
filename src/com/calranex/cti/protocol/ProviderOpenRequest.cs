/*
 * Defines a serializable request with many public fields: text values, a login, credential byte
 * arrays, an event filter, numeric settings and flags. Its static constructor runs once per type.
 * It first calls Request.EnsureLoaded so the base type is initialized. It then resolves this
 * class's java.lang.Class, reusing RequestClass if it is set and otherwise loading it by full
 * name. Finally it stores the Field array that ProtocolElement.calculateSerializableFields derives
 * from that class.
 */
namespace com.calranex.cti.protocol {
    using System;
    
    using global::java.lang.reflect;
    
    
    [Serializable()]
    public sealed partial class ProviderOpenRequest : com.calranex.cti.protocol.Request {
        
        public string provider;
        
        public string qbeClientVersion;
        
        /// <summary>
        /// The login uses UnicodeString, while provider, applicationID and the other text fields
        /// are plain strings.
        /// </summary>
        public UnicodeString login;
        
        /// <summary>
        /// Held as raw bytes, not as a string, the same way as encryptedKey and encryptedToken.
        /// </summary>
        public byte[] password;
        
        /// <summary>
        /// Holds a reference to another protocol type, ProviderEventFilter, rather than a primitive
        /// value.
        /// </summary>
        public com.calranex.cti.protocol.ProviderEventFilter filter;
        
        public string applicationID;
        
        public int desiredServerHeartbeatTime;
        
        public int requestTimer;
        
        public int cmAssignedApplicationID;
        
        public string pluginName;
        
        public int applicationPriority;
        
        public bool lightWeightOpen;
        
        public string ssoticket;
        
        /// <summary>
        /// The field name is spelled this way in the code; any reference to it must use the same
        /// spelling.
        /// </summary>
        public int autheticationType;
        
        public bool requestOldDeviceLineFetch;
        
        public byte[] encryptedKey;
        
        public byte[] encryptedToken;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        /// <summary>
        /// Internal and static, shared by the whole assembly; the static constructor sets it only
        /// when it is still null.
        /// </summary>
        internal static global::java.lang.Class RequestClass;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(57)]
        static ProviderOpenRequest() {
            com.calranex.cti.protocol.Request.EnsureLoaded();
            global::java.lang.Class t;
            // Code elsewhere in the assembly may already have stored the class object; in that
            // case LoadClass is not called.
            if (ProviderOpenRequest.RequestClass == null) {
                t = ProviderOpenRequest.LoadClass("com.calranex.cti.protocol.ProviderOpenRequest");
                ProviderOpenRequest.RequestClass = t;
            }
            else {
                t = ProviderOpenRequest.RequestClass;
            }
            ProviderOpenRequest.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
