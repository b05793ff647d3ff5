// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
using System.Text;

namespace java.lang
{
	public partial class StringBuffer : Object
	{
		private readonly global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();

		public StringBuffer()
		{
		}

		public StringBuffer(string s)
		{
			sb.Append(s);
		}

		public virtual StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
		public virtual StringBuffer append(object o) { sb.Append(String.valueOf(o)); return this; }
		public virtual StringBuffer append(int i) { sb.Append(i); return this; }
		public virtual StringBuffer append(long l) { sb.Append(l); return this; }
		public virtual StringBuffer append(char c) { sb.Append(c); return this; }
		public virtual StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
		public override string toString() { return sb.ToString(); }
	}
}
