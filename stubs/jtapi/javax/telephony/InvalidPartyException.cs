// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	[global::System.Serializable]
	public class InvalidPartyException : java.lang.Exception
	{
		public InvalidPartyException(string message) : base(message)
		{
		}
	}
}
