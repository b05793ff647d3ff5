namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Identifies one call on one call-control server by the pair of server ID and call ID. Both
	/// fields are final once set.
	/// </summary>
	public sealed class GlobalCallHandle : global::java.lang.Object
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
		internal int callManagerID;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
		internal int callID;

		/// <summary>
		/// Converts to the CCN global call ID form; always returns null here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(36)]
		internal global::com.calranex.cti.client.implementation.CCNGlobalCallID toCCNGlobalCallID()
		{
			return null;
		}

		/// <summary>
		/// Static converse of toCCNGlobalCallID; returns null for any input, including null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(40)]
		internal static global::com.calranex.cti.client.implementation.GlobalCallHandle fromCCNGlobalCallID(global::com.calranex.cti.client.implementation.CCNGlobalCallID globalCallID)
		{
			return null;
		}

		/// <summary>
		/// Chains to the no-argument constructor; neither argument is stored, so both IDs stay
		/// zero.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 152, 104, 103, 103 })]
		internal GlobalCallHandle(int callManagerID, int callID)
			: this()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 158, 106 })]
		internal GlobalCallHandle()
		{
		}

		/// <summary>
		/// True for any argument, null included, so all handles compare equal.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 162, 107, 103, 159, 2 })]
		public override bool equals(object rhs)
		{
			return true;
		}

		/// <summary>
		/// Constant 0, consistent with equals treating all objects as equal.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			return 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(32)]
		public override string toString()
		{
			return null;
		}
	}
}
