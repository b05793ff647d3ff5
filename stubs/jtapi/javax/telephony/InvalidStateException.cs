// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	[global::System.Serializable]
	public class InvalidStateException : java.lang.Exception
	{
		public InvalidStateException(string message) : base(message)
		{
		}
	}
}
