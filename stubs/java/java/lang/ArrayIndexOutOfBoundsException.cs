// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	[global::System.Serializable]
	public partial class ArrayIndexOutOfBoundsException : RuntimeException
	{
		public ArrayIndexOutOfBoundsException()
		{
		}

		public ArrayIndexOutOfBoundsException(string message) : base(message)
		{
		}

		public ArrayIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause)
		{
		}

		protected ArrayIndexOutOfBoundsException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
