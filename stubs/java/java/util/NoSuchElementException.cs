// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
namespace java.util
{
	[global::System.Serializable]
	public partial class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException()
		{
		}

		protected NoSuchElementException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
