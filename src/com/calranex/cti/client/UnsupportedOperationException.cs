/*
 * Empty CCNException subtype with only the implicit parameterless constructor.
 */
using System;

namespace com.calranex.cti.client
{
	[Serializable]
	public class UnsupportedOperationException : CCNException
	{
	}
}
