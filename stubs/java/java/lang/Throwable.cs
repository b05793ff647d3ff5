// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	/// <summary>Java's root of errors and exceptions. As in IKVM, it is a System.Exception, and the
	/// instancehelper_ methods serve any System.Exception.</summary>
	[global::System.Serializable]
	public partial class Throwable : global::System.Exception
	{
		private readonly string message;

		public Throwable()
		{
		}

		public Throwable(string message) : base(message)
		{
			this.message = message;
		}

		public Throwable(string message, global::System.Exception cause) : base(message, cause)
		{
			this.message = message;
		}

		protected Throwable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public virtual string getMessage()
		{
			return message;
		}

		public virtual void printStackTrace()
		{
			System.err.println(this + "\n" + StackTrace);
		}

		public override string ToString()
		{
			string text = getMessage();
			return text == null ? GetType().FullName : GetType().FullName + ": " + text;
		}

		public static string instancehelper_toString(global::System.Exception e)
		{
			return e is Throwable ? e.ToString() : e.GetType().FullName + ": " + e.Message;
		}

		public static string instancehelper_getMessage(global::System.Exception e)
		{
			return e is Throwable t ? t.getMessage() : e.Message;
		}

		public static void instancehelper_printStackTrace(global::System.Exception e)
		{
			System.err.println(instancehelper_toString(e) + "\n" + e.StackTrace);
		}
	}
}
