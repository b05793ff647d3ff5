// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	[global::System.Serializable]
	public partial class ArithmeticException : RuntimeException
	{
		public ArithmeticException()
		{
		}

		public ArithmeticException(string message) : base(message)
		{
		}

		public ArithmeticException(string message, global::System.Exception cause) : base(message, cause)
		{
		}

		protected ArithmeticException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
