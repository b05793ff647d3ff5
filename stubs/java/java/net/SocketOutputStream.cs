// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net.Sockets;

namespace java.net
{
	/// <summary>What a socket writes, as Java's package-private stream class takes it.</summary>
	internal sealed class SocketOutputStream : java.io.OutputStream
	{
		private readonly Socket owner;

		private global::System.IO.Stream opened;

		internal SocketOutputStream(Socket owner)
		{
			this.owner = owner;
		}

		private global::System.IO.Stream stream
		{
			get { return opened ?? (opened = owner.dataStream()); }
		}

		public override void write(int b)
		{
			write(new byte[] { (byte)b }, 0, 1);
		}

		public override void write(byte[] b, int off, int len)
		{
			try
			{
				stream.Write(b, off, len);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.ObjectDisposedException || e is global::System.AggregateException)
			{
				throw new SocketException(e is global::System.ObjectDisposedException ? "Socket closed" : e.Message);
			}
		}
	}
}
