/*
 * Holds a pickup group's number and partition, and treats two groups as equal when both fields
 * match, with a hash consistent with that.
 */
namespace com.calranex.cti.client
{
	/// <summary>A pickup group the provider is registered for; equal when number and partition are.</summary>
	public class CCNPickupGroup : java.lang.Object
	{
		public string pickupGroupNumber;

		public string pickupGroupPartition;

		public CCNPickupGroup(string pickupGroupNumber, string pickupGroupPartition)
		{
			this.pickupGroupNumber = pickupGroupNumber;
			this.pickupGroupPartition = pickupGroupPartition;
		}

		public override bool equals(object obj)
		{
			// The static string.Equals treats two nulls as equal, so groups whose numbers are both
			// null still match.
			return obj is CCNPickupGroup other && string.Equals(pickupGroupNumber, other.pickupGroupNumber) && string.Equals(pickupGroupPartition, other.pickupGroupPartition);
		}

		public override int hashCode()
		{
			// Only the number is hashed, so groups differing only in partition share a hash but
			// stay unequal; a null number hashes to 0.
			return pickupGroupNumber == null ? 0 : pickupGroupNumber.GetHashCode();
		}
	}
}
