/*
 * Keeps a table from CallHandle keys to Call values in one shared map, so callers can look up a
 * call by its handle or find a call's handle by scanning. Adding, looking up, reverse lookup and
 * both removals are synchronized on the instance. Removing by call goes through the reverse lookup
 * first.
 */
namespace com.calranex.cti.client.implementation {

    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    #pragma warning disable 1591

    public sealed class CallMap : global::java.lang.Object {

        [LineNumberTable(new byte[]{159, 152, 8, 171})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CallMap() {
            map = new global::com.calranex.cti.util.Map();
        }

        [LineNumberTable(26)]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal Call getCall(CallHandle handle) {
            return (Call)map.get(handle);
        }

        [LineNumberTable(18)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal global::java.util.Enumeration calls() {
            return map.elements();
        }

        [LineNumberTable(new byte[]{159, 164, 111})]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal void addCall(Call call, CallHandle handle) {
            map.put(handle, call);
        }

        [LineNumberTable(new byte[]{159, 177, 109})]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal void removeCall(Call call) {
            // A call not in the map leaves it unchanged. If several handles map to the same call,
            // only the first one found is removed.
            CallHandle handle = getHandle(call);
            if (handle != null) {
                map.remove(handle);
            }
        }

        [LineNumberTable(14)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool isEmpty() {
            return map.isEmpty();
        }

        [LineNumberTable(new byte[]{159, 172, 114})]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal CallHandle getHandle(Call call) {
            // A linear scan over every key, comparing by reference (==), so only the identical
            // Call object matches. It returns null when nothing matches, including on an empty
            // map.
            global::java.util.Enumeration handles = map.keys();
            while (handles.hasMoreElements()) {
                object handle = handles.nextElement();
                if (map.get(handle) == call) {
                    return (CallHandle)handle;
                }
            }
            return null;
        }

        [LineNumberTable(new byte[]{159, 181, 111})]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal void removeCall(CallHandle handle) {
            map.remove(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CallMap() {
            RuntimeInitializer.Initialize();
            RuntimeVerifier.Initialize();
        }

        /// <summary>
        /// Keys are CallHandle and values are Call, which getCall and getHandle rely on when they
        /// cast.
        /// </summary>
        internal global::com.calranex.cti.util.Map map;
    }
}
