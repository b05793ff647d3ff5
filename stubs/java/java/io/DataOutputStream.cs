// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Writes Java's primitive values: big-endian, strings as a two-byte length and
	/// modified UTF-8.</summary>
	public partial class DataOutputStream : OutputStream
	{
		protected OutputStream @out;

		public DataOutputStream(OutputStream @out)
		{
			this.@out = @out;
		}

		/// <summary>
		/// Unlike Java's DataOutputStream, whose write methods are synchronized and add to the
		/// count that size() returns, this stub's write takes no lock and keeps no count.
		/// </summary>
		public override void write(int b)
		{
			@out.write(b);
		}

		public override void write(byte[] b, int off, int len)
		{
			@out.write(b, off, len);
		}

		public override void flush()
		{
			@out.flush();
		}

		public void writeBoolean(bool v)
		{
			@out.write(v ? 1 : 0);
		}

		public void writeByte(int v)
		{
			@out.write(v);
		}

		public void writeShort(int v)
		{
			@out.write(v >> 8);
			@out.write(v);
		}

		public void writeInt(int v)
		{
			@out.write(v >> 24);
			@out.write(v >> 16);
			@out.write(v >> 8);
			@out.write(v);
		}

		public void writeUTF(string str)
		{
			global::System.Collections.Generic.List<byte> bytes = new global::System.Collections.Generic.List<byte>(str.Length);
			foreach (char c in str)
			{
				if (c >= 0x01 && c < 0x80)
				{
					bytes.Add((byte)c);
				}
				else if (c < 0x800)
				{
					bytes.Add((byte)(0xC0 | (c >> 6)));
					bytes.Add((byte)(0x80 | (c & 0x3F)));
				}
				else
				{
					bytes.Add((byte)(0xE0 | (c >> 12)));
					bytes.Add((byte)(0x80 | ((c >> 6) & 0x3F)));
					bytes.Add((byte)(0x80 | (c & 0x3F)));
				}
			}
			if (bytes.Count > 65535)
			{
				throw new UTFDataFormatException("encoded string too long: " + bytes.Count + " bytes");
			}
			@out.write(bytes.Count >> 8);
			@out.write(bytes.Count);
			@out.write(bytes.ToArray(), 0, bytes.Count);
		}
	}
}
