// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	[global::System.Serializable]
	public partial class UTFDataFormatException : IOException
	{
		public UTFDataFormatException(string message) : base(message)
		{
		}

		protected UTFDataFormatException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
