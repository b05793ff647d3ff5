// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	[global::System.Serializable]
	public partial class EOFException : IOException
	{
		public EOFException()
		{
		}

		protected EOFException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
