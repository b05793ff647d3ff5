// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Reads its stream a buffer at a time.</summary>
	public partial class BufferedInputStream : InputStream
	{
		private readonly InputStream @in;
		private readonly byte[] buf = new byte[8192];
		private int pos;
		private int count;

		public BufferedInputStream(InputStream @in)
		{
			this.@in = @in;
		}

		private bool fill()
		{
			pos = 0;
			count = global::System.Math.Max(@in.read(buf, 0, buf.Length), 0);
			return count > 0;
		}

		public override int read()
		{
			if (pos >= count && !fill())
			{
				return -1;
			}
			return buf[pos++];
		}

		public override int read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			if (pos >= count && !fill())
			{
				return -1;
			}
			int n = global::System.Math.Min(len, count - pos);
			global::System.Array.Copy(buf, pos, b, off, n);
			pos += n;
			return n;
		}
	}
}
