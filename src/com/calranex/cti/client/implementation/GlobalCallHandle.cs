/*
 * Value key naming a call by its server ID and call ID, with conversions to and from the
 * CCNGlobalCallID form. toCCNGlobalCallID builds a new CCNGlobalCallID from the two fields, and
 * fromCCNGlobalCallID builds a new handle from that object's getters. equals and hashCode depend
 * only on the two fields, so equal handles hash alike and instances can serve as hash-table keys.
 * toString prints the pair as (server,call).
 */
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
		/// Converts to the CCN global call ID form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(36)]
		internal global::com.calranex.cti.client.CCNGlobalCallID toCCNGlobalCallID()
		{
			return new global::com.calranex.cti.client.CCNGlobalCallID(callManagerID, callID);
		}

		/// <summary>
		/// Static converse of toCCNGlobalCallID; null for null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(40)]
		internal static global::com.calranex.cti.client.implementation.GlobalCallHandle fromCCNGlobalCallID(global::com.calranex.cti.client.CCNGlobalCallID globalCallID)
		{
			// A null ID maps to null instead of throwing, so callers that may lack a call ID can
			// pass it straight through; otherwise each call builds a fresh handle.
			return globalCallID == null ? null : new global::com.calranex.cti.client.implementation.GlobalCallHandle(globalCallID.getCallManagerID(), globalCallID.getCallID());
		}

		/// <summary>
		/// Chains to the no-argument constructor.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 152, 104, 103, 103 })]
		internal GlobalCallHandle(int callManagerID, int callID)
			: this()
		{
			this.callManagerID = callManagerID;
			this.callID = callID;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 158, 106 })]
		internal GlobalCallHandle()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 162, 107, 103, 159, 2 })]
		public override bool equals(object rhs)
		{
			// Both IDs must match, so the same call ID on a different server gives an unequal
			// handle.
			return rhs is GlobalCallHandle other && other.callManagerID == callManagerID && other.callID == callID;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Int arithmetic wraps on overflow, which only changes how hashes spread and not
			// whether equal handles match. Example: server 3 and call 1000 give 3*31+1000=1093.
			return callManagerID * 31 + callID;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(32)]
		public override string toString()
		{
			// Example: server 3 and call 1000 print as (3,1000).
			return new global::java.lang.StringBuffer().append("(").append(callManagerID).append(",").append(callID).append(")").toString();
		}
	}
}
