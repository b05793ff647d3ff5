/*
 * Keeps two indexes of a provider's devices. nameHash maps each device's name to its Device, and
 * map maps a server DeviceHandle to the Device while that device is open. addDevice and
 * removeDevice maintain the name index, and openDevice and both closeDevice overloads maintain the
 * handle index; removeDevice also drops the device's handle. Lookups run both ways: getDevice by
 * name or by handle, and getHandle by a reverse scan of the handle index. The locked methods call
 * each other while holding the instance lock, which works because monitors are re-entrant.
 */
namespace com.calranex.cti.client.implementation
{
	public sealed class DeviceMap : global::java.lang.Object
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::com.calranex.cti.util.Map map;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.util.Hashtable nameHash;

		private string providerID;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::com.calranex.cti.client.implementation.Provider provider;

		/// <summary>
		/// Not synchronized, unlike the lookup and mutating methods.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(40)]
		internal int size()
		{
			// Counts named devices only, whether open or not; open handles are not counted.
			return nameHash.size();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(33)]
		internal global::java.util.Enumeration devices()
		{
			// Yields the Device values of the name index, read from nameHash itself rather than
			// from a snapshot.
			return nameHash.elements();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 31, 103 })]
		internal global::com.calranex.cti.client.implementation.Device getDevice(string name)
		{
			// Returns null for an unknown name; a null name throws NullPointerException from the
			// Hashtable.
			return (global::com.calranex.cti.client.implementation.Device)nameHash.get(name);
		}

		/// <summary>
		/// Synchronized with every other mutating call on this map.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 189, 103, 135, 110, 174 })]
		internal void addDevice(global::com.calranex.cti.client.implementation.Device device)
		{
			// A second device with the same name replaces the first in nameHash, while the first
			// device's entry in map, if it is open, stays in place.
			nameHash.put(device.getName(), device);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 10, 103, 135, 110, 169 })]
		internal void removeDevice(global::com.calranex.cti.client.implementation.Device device)
		{
			// Removal goes by name, so if another device with the same name has replaced this one,
			// that other device is the one removed from nameHash.
			nameHash.remove(device.getName());
			// Then drops the handle; for a device that was never opened, getHandle finds nothing
			// and this does nothing.
			closeDevice(device);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 114, 159, 47, 109, 111 })]
		internal void openDevice(global::com.calranex.cti.client.implementation.Device device, global::com.calranex.cti.client.implementation.DeviceHandle handle)
		{
			// Opening a device again under a second handle adds a second entry, and getHandle then
			// returns whichever of the two the enumeration reaches first.
			map.put(handle, device);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 45, 114, 159, 47, 109 })]
		internal void closeDevice(global::com.calranex.cti.client.implementation.Device device)
		{
			// Closing by device costs a scan of every open handle, unlike the handle overload
			// below.
			global::com.calranex.cti.client.implementation.DeviceHandle handle = getHandle(device);
			// A device that is not open has no handle, so closing it is a no-op.
			if (handle != null)
			{
				map.remove(handle);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(26)]
		internal bool isEmpty()
		{
			return nameHash.isEmpty();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 157, 232, 61, 203, 103, 140, 100, 140, 108 })]
		internal DeviceMap(global::com.calranex.cti.client.implementation.Provider owner, int capacity)
		{
			provider = owner;
			// The owner must be non-null, and its provider ID is read once here.
			providerID = owner.getProviderID();
			map = new global::com.calranex.cti.util.Map();
			// capacity sizes only the name table; Hashtable rejects a negative capacity with
			// IllegalArgumentException.
			nameHash = new global::java.util.Hashtable(capacity);
		}

		/// <summary>
		/// Reverse of getHandle: resolves a server handle to its Device.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(86)]
		internal global::com.calranex.cti.client.implementation.Device getDevice(global::com.calranex.cti.client.implementation.DeviceHandle handle)
		{
			// Returns null for a handle that was never opened or has already been closed.
			return (global::com.calranex.cti.client.implementation.Device)map.get(handle);
		}

		/// <summary>
		/// Null for a device that is not open, so callers must handle a null handle.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 40, 114 })]
		internal global::com.calranex.cti.client.implementation.DeviceHandle getHandle(global::com.calranex.cti.client.implementation.Device device)
		{
			// Linear scan that compares with == on the values, which is reference identity. For
			// example, with three open handles and the device under the last one, it takes three
			// lookups.
			global::java.util.Enumeration handles = map.keys();
			while (handles.hasMoreElements())
			{
				object handle = handles.nextElement();
				if (map.get(handle) == device)
				{
					return (global::com.calranex.cti.client.implementation.DeviceHandle)handle;
				}
			}
			// Reached when no handle maps to this exact Device instance.
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 52, 111 })]
		internal void closeDevice(global::com.calranex.cti.client.implementation.DeviceHandle handle)
		{
			// Only the handle entry goes; the device stays in nameHash, so getDevice by name still
			// finds it and it can be opened again.
			map.remove(handle);
		}
	}
}
