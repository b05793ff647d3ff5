// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Collects what is written and hands it on a buffer at a time, and on flush.</summary>
	public partial class BufferedOutputStream : OutputStream
	{
		private readonly OutputStream @out;
		private readonly byte[] buf = new byte[8192];
		private int count;

		public BufferedOutputStream(OutputStream @out)
		{
			this.@out = @out;
		}

		private void flushBuffer()
		{
			if (count > 0)
			{
				@out.write(buf, 0, count);
				count = 0;
			}
		}

		public override void write(int b)
		{
			if (count >= buf.Length)
			{
				flushBuffer();
			}
			buf[count++] = (byte)b;
		}

		public override void write(byte[] b, int off, int len)
		{
			if (len >= buf.Length)
			{
				flushBuffer();
				@out.write(b, off, len);
				return;
			}
			if (len > buf.Length - count)
			{
				flushBuffer();
			}
			global::System.Array.Copy(b, off, buf, count, len);
			count += len;
		}

		public override void flush()
		{
			flushBuffer();
			@out.flush();
		}
	}
}
