using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Base of every message and of every value a message carries. What goes on the wire are the
	/// non-static fields, those of the superclasses first, each class's in declaration order.
	/// </summary>
	[Serializable]
	public abstract class ProtocolElement : java.lang.Object
	{
		public static j.lang.reflect.Field[] calculateSerializableFields(j.lang.Class cls)
		{
			j.lang.Class superclass = cls.getSuperclass();
			j.lang.reflect.Field[] inherited = (superclass == null) ? new j.lang.reflect.Field[0] : calculateSerializableFields(superclass);
			j.lang.reflect.Field[] declared = cls.getDeclaredFields();
			j.lang.reflect.Field[] fields = new j.lang.reflect.Field[inherited.Length + declared.Length];
			int count = 0;
			for (int i = 0; i < inherited.Length; i++)
			{
				fields[count++] = inherited[i];
			}
			for (int i = 0; i < declared.Length; i++)
			{
				if (!j.lang.reflect.Modifier.isStatic(declared[i].getModifiers()))
				{
					fields[count++] = declared[i];
				}
			}
			j.lang.reflect.Field[] result = new j.lang.reflect.Field[count];
			for (int i = 0; i < count; i++)
			{
				result[i] = fields[i];
			}
			return result;
		}

		internal static j.lang.Class LoadClass(string name)
		{
			return j.lang.Class.forName(name);
		}

		/// <summary>
		/// The fields written for this element, in wire order.
		/// </summary>
		internal abstract j.lang.reflect.Field[] getSerializableFields();
	}
}
