// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Reads the bytes of an array.</summary>
	public partial class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf;

		private int pos;

		public ByteArrayInputStream(byte[] buf)
		{
			this.buf = buf;
		}

		public override int read()
		{
			return pos < buf.Length ? buf[pos++] : -1;
		}
	}
}
