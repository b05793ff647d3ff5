/*
 * Builds a request to register for pickup notifications on one pickup group, named by number and
 * partition, with the sequence number going to the base. getSerializableFields returns the class's
 * serializableFields array.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderPickupNotificationRegisterRequest
	{
		public ProviderPickupNotificationRegisterRequest()
		{
		}

		public ProviderPickupNotificationRegisterRequest(int sequenceNumber, string pickupGroupNumber, string pickupGroupPartition)
			: base(sequenceNumber)
		{
			this.pickupGroupNumber = pickupGroupNumber;
			this.pickupGroupPartition = pickupGroupPartition;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
