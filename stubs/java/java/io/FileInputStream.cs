// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Reads a file, over a .NET FileStream.</summary>
	public partial class FileInputStream : InputStream
	{
		private readonly global::System.IO.FileStream stream;

		public FileInputStream(File file)
		{
			try
			{
				stream = new global::System.IO.FileStream(file.getPath(), global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(file.getPath() + " (" + e.Message + ")");
			}
		}

		public override int read()
		{
			return stream.ReadByte();
		}

		public override int read(byte[] b, int off, int len)
		{
			int n = stream.Read(b, off, len);
			return n == 0 && len > 0 ? -1 : n;
		}

		public override void close()
		{
			stream.Dispose();
		}
	}
}
