/*
 * Reports the provider-open completed event's serializableFields array as the list of fields to
 * serialize.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderOpenCompletedEvent
	{
		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
