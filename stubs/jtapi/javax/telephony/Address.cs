// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface Address
	{
		string getName();

		void addObserver(AddressObserver observer);

		void removeObserver(AddressObserver observer);
	}
}
