using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Shows the field order reflection gives, which the wire format rests on: its fields are
	/// declared first, second, third.
	/// </summary>
	public sealed class JVMDiagnosticClass : java.lang.Object
	{
		public int first;

		public int second;

		public int third;

		/// <summary>
		/// The names of this class's fields in the order reflection lists them, such as
		/// "first,second,third".
		/// </summary>
		public static string getSignature()
		{
			j.lang.reflect.Field[] fields = ProtocolElement.calculateSerializableFields(ProtocolElement.LoadClass("com.calranex.cti.protocol.JVMDiagnosticClass"));
			j.lang.StringBuffer signature = new j.lang.StringBuffer();
			for (int i = 0; i < fields.Length; i++)
			{
				signature.append((i == 0) ? "" : ",").append(fields[i].getName());
			}
			return signature.toString();
		}
	}
}
