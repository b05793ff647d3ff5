// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Collects what is written into a growing byte array.</summary>
	public partial class ByteArrayOutputStream : OutputStream
	{
		private readonly global::System.IO.MemoryStream bytes = new global::System.IO.MemoryStream();

		public ByteArrayOutputStream()
		{
		}

		public override void write(int b)
		{
			lock (bytes)
			{
				bytes.WriteByte((byte)b);
			}
		}

		public virtual byte[] toByteArray()
		{
			lock (bytes)
			{
				return bytes.ToArray();
			}
		}
	}
}
