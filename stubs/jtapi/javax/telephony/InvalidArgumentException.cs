// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	/// <summary>An argument (a terminal name, an address, ...) that the provider does not know.</summary>
	[global::System.Serializable]
	public class InvalidArgumentException : java.lang.Exception
	{
		public InvalidArgumentException(string message) : base(message)
		{
		}

		protected InvalidArgumentException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
