// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	[global::System.Serializable]
	public partial class SocketTimeoutException : java.io.IOException
	{
		public SocketTimeoutException(string message) : base(message)
		{
		}
	}
}
