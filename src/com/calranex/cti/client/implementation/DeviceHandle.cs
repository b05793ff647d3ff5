/*
 * Value key naming a device by its server ID and device ID. DeviceMap uses it as the key of its
 * handle table, so equals and hashCode must stay consistent: two handles with the same pair
 * compare equal and hash alike. toString prints the pair for traces.
 */
namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Identifies one device on one call-control server by the pair of server ID and device ID.
	/// Both fields are final, so a handle never changes after it is built.
	/// </summary>
	public sealed class DeviceHandle : global::java.lang.Object
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
		internal int callManagerID;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
		internal int deviceID;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 160, 107, 103, 159, 2 })]
		public override bool equals(object rhs)
		{
			// Compares both fields by value; a null or an object of any other type fails the
			// pattern test and yields false.
			return rhs is DeviceHandle other && other.callManagerID == callManagerID && other.deviceID == deviceID;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 150, 104, 103, 103 })]
		internal DeviceHandle(int callManagerID, int deviceID)
			: this()
		{
			this.callManagerID = callManagerID;
			this.deviceID = deviceID;
		}

		/// <summary>
		/// Leaves both fields at zero; the two-argument constructor runs this first and then sets
		/// them.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 156, 106 })]
		internal DeviceHandle()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(26)]
		public override string toString()
		{
			return new global::java.lang.StringBuffer().append("(").append(callManagerID).append(",").append(deviceID).append(")").toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Example: (2,5) gives 2*31+5=67, while (1,0) and (0,31) both give 31 and are told
			// apart by equals.
			return callManagerID * 31 + deviceID;
		}
	}
}
