using System.Runtime.CompilerServices;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Writes whole messages: the message's class name, then its serializable fields in order. An
	/// int goes as four bytes and a boolean as one; a string, byte array, array or element goes as a
	/// boolean telling whether it is there, then a string as writeUTF, a byte array, int array or array
	/// as its length and its items, an element as its own fields. MessageInputStream reads it back.
	/// </summary>
	public class MessageOutputStream : j.io.DataOutputStream
	{
		public MessageOutputStream(j.io.OutputStream @out)
			: base(new j.io.BufferedOutputStream(@out))
		{
		}

		/// <summary>
		/// Writes the message and flushes it; one message at a time, whatever the thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void writeMessage(Message message)
		{
			writeUTF(message.getClass().getName());
			writeFields(message);
			flush();
		}

		private void writeFields(ProtocolElement element)
		{
			j.lang.reflect.Field[] fields = element.getSerializableFields();
			for (int i = 0; i < fields.Length; i++)
			{
				j.lang.Class type = fields[i].getType();
				if (type == j.lang.Integer.TYPE)
				{
					writeInt(fields[i].getInt(element));
				}
				else if (type == j.lang.Boolean.TYPE)
				{
					writeBoolean(fields[i].getBoolean(element));
				}
				else
				{
					writeObject(type, fields[i].get(element));
				}
			}
		}

		private void writeObject(j.lang.Class type, object value)
		{
			writeBoolean(value != null);
			if (value == null)
			{
				return;
			}
			if (type.isArray() && type.getComponentType() == j.lang.Byte.TYPE)
			{
				byte[] bytes = (byte[])value;
				writeInt(bytes.Length);
				write(bytes, 0, bytes.Length);
			}
			else if (type.isArray() && type.getComponentType() == j.lang.Integer.TYPE)
			{
				int[] ints = (int[])value;
				writeInt(ints.Length);
				for (int i = 0; i < ints.Length; i++)
				{
					writeInt(ints[i]);
				}
			}
			else if (type.isArray())
			{
				object[] items = (object[])value;
				writeInt(items.Length);
				for (int i = 0; i < items.Length; i++)
				{
					writeObject(type.getComponentType(), items[i]);
				}
			}
			else if (value is ProtocolElement)
			{
				writeFields((ProtocolElement)value);
			}
			else
			{
				writeUTF((string)value);
			}
		}
	}
}
