// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	[global::System.Serializable]
	public partial class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string message) : base(message)
		{
		}

		protected UnknownHostException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
