// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
using System.Text;

namespace java.io
{
	public partial class PrintStream : OutputStream
	{
		private readonly OutputStream target;
		private readonly bool error;

		public PrintStream(OutputStream target)
		{
			this.target = target;
		}

		internal PrintStream(bool error)
		{
			this.error = error;
		}

		private void text(string s)
		{
			if (target == null)
			{
				(error ? global::System.Console.Error : global::System.Console.Out).Write(s);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			target.write(bytes, 0, bytes.Length);
		}

		public override void write(int b)
		{
			if (target == null)
			{
				text(((char)(b & 0xFF)).ToString());
				return;
			}
			target.write(b);
		}

		public override void write(byte[] b, int off, int len)
		{
			if (target == null)
			{
				text(Encoding.UTF8.GetString(b, off, len));
				return;
			}
			target.write(b, off, len);
		}

		public virtual void print(string s) { text(s ?? "null"); }
		public virtual void print(object o) { text(java.lang.String.valueOf(o)); }
		/// <summary>
		/// Every println here flushes the stream; Java's PrintStream built from an OutputStream
		/// alone has no autoflush, so its println does not flush.
		/// </summary>
		public virtual void println() { text("\n"); flush(); }
		public virtual void println(string s) { text((s ?? "null") + "\n"); flush(); }
		public virtual void println(object o) { text(java.lang.String.valueOf(o) + "\n"); flush(); }

		public override void flush()
		{
			if (target == null)
			{
				(error ? global::System.Console.Error : global::System.Console.Out).Flush();
				return;
			}
			target.flush();
		}

		public override void close()
		{
			flush();
			target?.close();
		}
	}
}
