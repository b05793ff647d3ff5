/*
 * Defines a serializable response whose public fields hold a provider info string, heartbeat and
 * timer values, plugin version and location, a provider id and a flag. Its static constructor runs
 * once. It first calls Response.EnsureLoaded so the base type comes first. It then resolves this
 * class's java.lang.Class, reusing ResponseClass when it is set, and caches the Field array that
 * ProtocolElement.calculateSerializableFields returns for it.
 */
namespace com.calranex.cti.protocol {
    using System;

    using global::java.lang.reflect;
    
    
    [Serializable()]
    public sealed partial class ProviderOpenResponse : com.calranex.cti.protocol.Response {
        
        public string providerInfoString;
        
        public int clientHeartbeat;
        
        public int serverHeartbeat;
        
        public int requestTimer;
        
        public string pluginVersion;
        
        public string pluginLocation;
        
        public int providerId;
        
        public bool fipsCompliant;
        
        /// <summary>
        /// Static, so all instances share it and it is not written as part of any instance's
        /// serialized state.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::java.lang.reflect.Field[] serializableFields;
        
        internal static global::java.lang.Class ResponseClass;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void EnsureLoaded() {
        }
        
        /// <summary>
        /// Runs once per type, before first use; calling the empty EnsureLoaded is enough to start
        /// it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(37)]
        static ProviderOpenResponse() {
            com.calranex.cti.protocol.Response.EnsureLoaded();
            global::java.lang.Class t;
            // LoadClass is called only when ResponseClass is null; otherwise the object already
            // stored there is used.
            if (ProviderOpenResponse.ResponseClass == null) {
                t = ProviderOpenResponse.LoadClass("com.calranex.cti.protocol.ProviderOpenResponse");
                ProviderOpenResponse.ResponseClass = t;
            }
            else {
                t = ProviderOpenResponse.ResponseClass;
            }
            // Depends on t, so it has to stay after the branch that sets it.
            ProviderOpenResponse.serializableFields = ProtocolElement.calculateSerializableFields(t);
        }
    }
}
