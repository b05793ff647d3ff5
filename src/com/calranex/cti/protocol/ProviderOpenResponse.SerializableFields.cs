/*
 * Reports the provider-open response's serializableFields array as the list of fields to
 * serialize.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderOpenResponse
	{
		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
