// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	/// <summary>Writes a file, over a .NET FileStream; the file is created or emptied when opened.</summary>
	public partial class FileOutputStream : OutputStream
	{
		private readonly global::System.IO.FileStream stream;

		public FileOutputStream(string name)
		{
			try
			{
				stream = new global::System.IO.FileStream(name, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.ReadWrite);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}

		public override void write(int b)
		{
			stream.WriteByte((byte)b);
		}

		public override void write(byte[] b, int off, int len)
		{
			stream.Write(b, off, len);
		}

		public override void flush()
		{
			stream.Flush();
		}

		public override void close()
		{
			stream.Dispose();
		}
	}
}
