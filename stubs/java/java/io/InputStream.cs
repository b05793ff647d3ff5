// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	public abstract partial class InputStream : java.lang.Object
	{
		/// <summary>The next byte (0-255), or -1 at the end of the stream.</summary>
		public abstract int read();

		/// <summary>Reads up to len bytes into b; the count read, or -1 at the end of the stream.</summary>
		public virtual int read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int c = read();
			if (c == -1)
			{
				return -1;
			}
			b[off] = (byte)c;
			int i = 1;
			for (; i < len && (c = read()) != -1; i++)
			{
				b[off + i] = (byte)c;
			}
			return i;
		}

		public virtual void close()
		{
		}
	}
}
