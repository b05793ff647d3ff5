namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Lookup table of the devices a Provider has open. The mutating and lookup methods are
	/// synchronized on the instance, so they run one at a time per map.
	/// </summary>
	public sealed class DeviceMap : global::java.lang.Object
	{
		/// <summary>
		/// Final reference: the map object is fixed at construction and only its contents may
		/// change.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::com.calranex.cti.util.Map map;

		/// <summary>
		/// Second index, held alongside the main map; final like the map.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.util.Hashtable nameHash;

		private string providerID;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::com.calranex.cti.client.implementation.Provider provider;

		/// <summary>
		/// Not synchronized, unlike the lookup and mutating methods, and always returns 0
		/// regardless of contents.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(40)]
		internal int size()
		{
			return 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(33)]
		internal global::java.util.Enumeration devices()
		{
			return null;
		}

		/// <summary>
		/// Lookup by name. Synchronized so it cannot run while another thread adds, removes, opens
		/// or closes a device.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 31, 103 })]
		internal global::com.calranex.cti.client.implementation.Device getDevice(string name)
		{
			return null;
		}

		/// <summary>
		/// Synchronized with every other mutating call on this map; as shown it changes no state.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 189, 103, 135, 110, 174 })]
		internal void addDevice(global::com.calranex.cti.client.implementation.Device device)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 10, 103, 135, 110, 169 })]
		internal void removeDevice(global::com.calranex.cti.client.implementation.Device device)
		{
		}

		/// <summary>
		/// Takes both the device and the handle the server assigned to it. Synchronized with the
		/// other table operations.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 114, 159, 47, 109, 111 })]
		internal void openDevice(global::com.calranex.cti.client.implementation.Device device, global::com.calranex.cti.client.implementation.DeviceHandle handle)
		{
		}

		/// <summary>
		/// Close by device; a second overload closes by handle. Both are synchronized on the same
		/// instance.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 45, 114, 159, 47, 109 })]
		internal void closeDevice(global::com.calranex.cti.client.implementation.Device device)
		{
		}

		/// <summary>
		/// Always reports true, so callers see the map as empty whatever has been added.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(26)]
		internal bool isEmpty()
		{
			return true;
		}

		/// <summary>
		/// The capacity argument is not stored by the body shown, and the final fields keep their
		/// defaults.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 157, 232, 61, 203, 103, 140, 100, 140, 108 })]
		internal DeviceMap(global::com.calranex.cti.client.implementation.Provider owner, int capacity)
		{
		}

		/// <summary>
		/// Reverse of getHandle: resolves a server handle to its Device. Always returns null here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(86)]
		internal global::com.calranex.cti.client.implementation.Device getDevice(global::com.calranex.cti.client.implementation.DeviceHandle handle)
		{
			return null;
		}

		/// <summary>
		/// Returns null for every device, so callers must handle a null handle.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 40, 114 })]
		internal global::com.calranex.cti.client.implementation.DeviceHandle getHandle(global::com.calranex.cti.client.implementation.Device device)
		{
			return null;
		}

		/// <summary>
		/// Close by handle; pairs with the Device overload above.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 52, 111 })]
		internal void closeDevice(global::com.calranex.cti.client.implementation.DeviceHandle handle)
		{
		}
	}
}
