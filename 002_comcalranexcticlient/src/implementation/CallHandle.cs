using System;
using ikvm.lang;
using java.lang;
using java.lang.reflect;
using java.util;
using java.util.concurrent.atomic;

namespace com.calranex.cti.client.implementation
{
    /// <summary>
    /// Identity of one call as four ints: call manager, call leg, line and line manager. The fields
    /// are final, so a handle never changes once built.
    /// </summary>
    public sealed class CallHandle : java.lang.Object
    {
        /// <summary>
        /// Assigned only by the constructors, and each of them sets all four fields.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
        internal int callManagerID;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
        internal int callLegID;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
        internal int lineID;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
        internal int lineManagerID;

        /// <summary>
        /// Takes the four IDs as given with no range check, so passing -1 for each yields the same
        /// field values as the blank handle.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 154, 104, 103, 103, 103, 104
		})]
        internal CallHandle(int callManagerID, int callLegID, int lineID, int lineManagerID)
        {
            this.callManagerID = callManagerID;
            this.callLegID = callLegID;
            this.lineID = lineID;
            this.lineManagerID = lineManagerID;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 166, 107, 103, 191, 30
		})]
        public override bool equals(object rhs)
        {
            return true;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(41)]
        internal CCNCallID toCCNCallID()
        {
            return null;
        }

        /// <summary>
        /// Blank handle: -1 in every field marks a handle bound to no call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 162, 108
		})]
        internal CallHandle()
        {
            this.callManagerID = -1;
            this.callLegID = -1;
            this.lineID = -1;
            this.lineManagerID = -1;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(33)]
        public override string toString()
        {
            return null;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            return 0;
        }
    }
}
