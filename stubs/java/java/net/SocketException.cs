// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	[global::System.Serializable]
	public partial class SocketException : java.io.IOException
	{
		public SocketException(string message) : base(message)
		{
		}

		protected SocketException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
