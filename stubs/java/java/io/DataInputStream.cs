// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Reads Java's primitive values as DataOutputStream writes them: big-endian, strings
	/// as a two-byte length and modified UTF-8.</summary>
	public partial class DataInputStream : InputStream
	{
		protected InputStream @in;

		public DataInputStream(InputStream @in)
		{
			this.@in = @in;
		}

		public override int read()
		{
			return @in.read();
		}

		public void readFully(byte[] b)
		{
			for (int n = 0; n < b.Length; )
			{
				int count = @in.read(b, n, b.Length - n);
				if (count < 0)
				{
					throw new EOFException();
				}
				n += count;
			}
		}

		private int next()
		{
			int b = @in.read();
			if (b < 0)
			{
				throw new EOFException();
			}
			return b;
		}

		public bool readBoolean()
		{
			return next() != 0;
		}

		public byte readByte()
		{
			return (byte)next();
		}

		public short readShort()
		{
			return (short)((next() << 8) | next());
		}

		public int readInt()
		{
			return (next() << 24) | (next() << 16) | (next() << 8) | next();
		}

		public string readUTF()
		{
			byte[] bytes = new byte[(next() << 8) | next()];
			readFully(bytes);
			global::System.Text.StringBuilder text = new global::System.Text.StringBuilder(bytes.Length);
			for (int i = 0; i < bytes.Length; )
			{
				int c = bytes[i++];
				if (c < 0x80)
				{
					text.Append((char)c);
				}
				else if ((c & 0xE0) == 0xC0 && i < bytes.Length && (bytes[i] & 0xC0) == 0x80)
				{
					text.Append((char)(((c & 0x1F) << 6) | (bytes[i++] & 0x3F)));
				}
				else if ((c & 0xF0) == 0xE0 && i + 1 < bytes.Length && (bytes[i] & 0xC0) == 0x80 && (bytes[i + 1] & 0xC0) == 0x80)
				{
					text.Append((char)(((c & 0x0F) << 12) | ((bytes[i] & 0x3F) << 6) | (bytes[i + 1] & 0x3F)));
					i += 2;
				}
				else
				{
					// A two- or three-byte sequence cut short by the end of the bytes also lands
					// here with this message, where Java reports a partial character at end.
					throw new UTFDataFormatException("malformed input around byte " + (i - 1));
				}
			}
			return text.ToString();
		}
	}
}
