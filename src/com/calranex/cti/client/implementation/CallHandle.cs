/*
 * Holds four integer ids that name a call (call manager and call) and a line (its call manager and
 * line id). Equality compares all four, but hashing, the text form and the CCNCallID conversion
 * use only the call part.
 */
namespace com.calranex.cti.client.implementation
{
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;

	using global::java.lang;

	[SourceFile("CTQF")]
	public sealed class CallHandle : Object
	{
		[Modifiers(Modifiers.Final)]
		internal int callManagerId;

		[Modifiers(Modifiers.Final)]
		internal int callId;

		[Modifiers(Modifiers.Final)]
		internal int lineCallManagerId;

		[Modifiers(Modifiers.Final)]
		internal int lineId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CallHandle(int callManagerId, int callId, int lineCallManagerId, int lineId)
		{
			this.callManagerId = callManagerId;
			this.callId = callId;
			this.lineCallManagerId = lineCallManagerId;
			this.lineId = lineId;
		}

		public sealed override bool equals(object obj)
		{
			if (obj != null && obj is CallHandle)
			{
				CallHandle other = (CallHandle) obj;
				// Equal only when all four ids match, so two handles for the same call on
				// different lines are unequal.
				return ((callId != other.callId) || (callManagerId != other.callManagerId) || (lineCallManagerId != other.lineCallManagerId) || (lineId != other.lineId)) ? false : true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CCNCallID toCCNCallID()
		{
			// Drops both line ids, so handles that differ only by line map to the same CCNCallID.
			return new CCNCallID(callManagerId, callId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CallHandle() : this(0, 0, 0, 0)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override string toString()
		{
			// For example, callManagerId 3 and callId 42 give "(3,42)"; the line ids never appear.
			return new StringBuffer().append("(").append(callManagerId).append(",").append(callId).append(")").toString();
		}

		public sealed override int hashCode()
		{
			// Consistent with equals, because equal handles always share callId.
			return callId;
		}
	}
}
