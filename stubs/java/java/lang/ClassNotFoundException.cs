// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	[global::System.Serializable]
	public partial class ClassNotFoundException : Exception
	{
		public ClassNotFoundException(string message) : base(message)
		{
		}

		protected ClassNotFoundException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
