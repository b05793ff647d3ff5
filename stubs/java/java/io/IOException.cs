// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	[global::System.Serializable]
	public partial class IOException : java.lang.Exception
	{
		public IOException()
		{
		}

		public IOException(string message) : base(message)
		{
		}

		public IOException(string message, global::System.Exception cause) : base(message, cause)
		{
		}

		protected IOException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
