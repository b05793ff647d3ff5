// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	public sealed partial class StringBuilder : Object
	{
		private readonly global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();

		public StringBuilder()
		{
		}

		public StringBuilder(string s) { sb.Append(s); }
		public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuilder append(object o) { return append(o == null ? null : o.ToString()); }
		public StringBuilder append(int i) { sb.Append(i); return this; }
		public override string toString() { return sb.ToString(); }
	}
}
