/*
 * Immutable pair of CallManager ID and call number naming one call leg; equals and hashCode both
 * use the two fields, so equal pairs match as hash keys.
 */
namespace com.calranex.cti.client
{
	/// <summary>A call leg: the CallManager that holds it and its number there.</summary>
	public class CCNCallID : java.lang.Object
	{
		private readonly int callManagerID;

		private readonly int callID;

		public CCNCallID(int callManagerID, int callID)
		{
			this.callManagerID = callManagerID;
			this.callID = callID;
		}

		public virtual int getCallManagerID()
		{
			return callManagerID;
		}

		public virtual int getCallID()
		{
			return callID;
		}

		public override bool equals(object obj)
		{
			CCNCallID other = obj as CCNCallID;
			return other != null && other.callManagerID == callManagerID && other.callID == callID;
		}

		/// <summary>
		/// Example: manager 1, call 5 gives 1*31+5 = 36.
		/// </summary>
		public override int hashCode()
		{
			return callManagerID * 31 + callID;
		}
	}
}
