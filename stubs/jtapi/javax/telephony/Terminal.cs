// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface Terminal
	{
		string getName();

		Provider getProvider();

		TerminalConnection[] getTerminalConnections();

		void addObserver(TerminalObserver observer);

		void removeObserver(TerminalObserver observer);

		void addCallObserver(CallObserver observer);

		void removeCallObserver(CallObserver observer);
	}
}
