// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	/// <summary>Thrown by a method the implementation does not support.</summary>
	[global::System.Serializable]
	public class MethodNotSupportedException : java.lang.Exception
	{
		public MethodNotSupportedException(string message) : base(message)
		{
		}
	}
}
