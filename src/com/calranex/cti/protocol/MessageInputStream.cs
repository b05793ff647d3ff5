using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Reads the messages MessageOutputStream writes: the class is loaded by the name that comes
	/// first, and each serializable field is read as its declared type says.
	/// </summary>
	public class MessageInputStream : j.io.DataInputStream
	{
		private static readonly j.lang.Class ElementClass = ProtocolElement.LoadClass("com.calranex.cti.protocol.ProtocolElement");

		public MessageInputStream(j.io.InputStream @in)
			: base(new j.io.BufferedInputStream(@in))
		{
		}

		/// <summary>
		/// Blocks until a whole message has come; EOFException when the stream ends first.
		/// </summary>
		public virtual Message readMessage()
		{
			Message message = (Message)ProtocolElement.LoadClass(readUTF()).newInstance();
			readFields(message);
			return message;
		}

		private void readFields(ProtocolElement element)
		{
			j.lang.reflect.Field[] fields = element.getSerializableFields();
			for (int i = 0; i < fields.Length; i++)
			{
				j.lang.Class type = fields[i].getType();
				if (type == j.lang.Integer.TYPE)
				{
					fields[i].setInt(element, readInt());
				}
				else if (type == j.lang.Boolean.TYPE)
				{
					fields[i].setBoolean(element, readBoolean());
				}
				else
				{
					fields[i].set(element, readObject(type));
				}
			}
		}

		private object readObject(j.lang.Class type)
		{
			if (!readBoolean())
			{
				return null;
			}
			if (type.isArray() && type.getComponentType() == j.lang.Byte.TYPE)
			{
				byte[] bytes = new byte[readInt()];
				readFully(bytes);
				return bytes;
			}
			if (type.isArray() && type.getComponentType() == j.lang.Integer.TYPE)
			{
				int[] ints = new int[readInt()];
				for (int i = 0; i < ints.Length; i++)
				{
					ints[i] = readInt();
				}
				return ints;
			}
			if (type.isArray())
			{
				object[] items = (object[])j.lang.reflect.Array.newInstance(type.getComponentType(), readInt());
				for (int i = 0; i < items.Length; i++)
				{
					items[i] = readObject(type.getComponentType());
				}
				return items;
			}
			if (ElementClass.isAssignableFrom(type))
			{
				ProtocolElement element = (ProtocolElement)type.newInstance();
				readFields(element);
				return element;
			}
			return readUTF();
		}
	}
}
