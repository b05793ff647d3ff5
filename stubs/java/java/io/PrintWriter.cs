// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
using System.Text;

namespace java.io
{
	/// <summary>Keeps what is printed until flush, then hands it on as UTF-8 bytes.</summary>
	public partial class PrintWriter : java.lang.Object
	{
		private readonly OutputStream @out;
		private readonly StringBuilder pending = new StringBuilder();

		public PrintWriter(OutputStream @out)
		{
			this.@out = @out;
		}

		public virtual void print(string s)
		{
			pending.Append(s ?? "null");
		}

		public virtual void println(string s)
		{
			pending.Append(s ?? "null").Append('\n');
		}

		public virtual void flush()
		{
			if (pending.Length > 0)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(pending.ToString());
				pending.Clear();
				@out.write(bytes, 0, bytes.Length);
			}
			@out.flush();
		}

		public virtual void close()
		{
			flush();
			@out.close();
		}
	}
}
