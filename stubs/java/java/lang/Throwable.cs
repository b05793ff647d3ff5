// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	/// <summary>Java's root of errors and exceptions. As in IKVM, it is a System.Exception, and the
	/// instancehelper_ methods serve any System.Exception.</summary>
	[global::System.Serializable]
	public partial class Throwable : global::System.Exception
	{
		private readonly string message;

		private global::System.Exception cause;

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

		public virtual string toString()
		{
			return ToString();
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

		/// <summary>Prints e, its stack and the cause initCause gave it.</summary>
		public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintWriter s)
		{
			s.println(instancehelper_toString(e) + "\n" + e.StackTrace);
			if (e is Throwable t && t.cause != null)
			{
				s.println("Caused by: " + instancehelper_toString(t.cause));
			}
		}

		/// <summary>Gives e (a Throwable) its cause and returns it.</summary>
		public static Throwable instancehelper_initCause(global::System.Exception e, global::System.Exception cause)
		{
			Throwable t = (Throwable)e;
			t.cause = cause;
			return t;
		}
	}
}
