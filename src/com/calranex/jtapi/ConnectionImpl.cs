using com.calranex.cti.client;
using com.calranex.jtapi.extensions;
using javax.telephony;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A party of a call: the call's link to an address. A connection of an observed line
	/// (internal) carries the CTI calls of that line in the call and its terminal connections; any
	/// other (external) connection stands for a party the CTI Manager only names.
	/// </summary>
	public class ConnectionImpl : java.lang.Object, CalranexConnection
	{
		private readonly CallImpl call;

		private readonly AddressImpl address;

		private readonly bool internalConnection;

		private readonly java.util.ArrayList ccnCalls = new java.util.ArrayList();

		private readonly java.util.ArrayList terminalConnections = new java.util.ArrayList();

		private int state;

		private int callControlState = 80;

		private CalranexHuntConnection huntConnection;

		private CCNCallID conferenceCI;

		private string prefixCode;

		/// <summary>Waiter of a request on the connection (released when a party leaves a conference).</summary>
		internal Semaphore cyn;

		/// <summary>The party info of the connection, each with the call id it came with.</summary>
		internal readonly java.util.Hashtable cys = new java.util.Hashtable();

		internal ConnectionImpl(ProviderImpl provider, CallImpl call, AddressImpl address, ICCNCall ccnCall, int state, int reason, bool internalConnection, bool numberPI, bool namePI)
		{
			this.call = call;
			this.address = address;
			this.state = state;
			this.internalConnection = internalConnection;
			if (ccnCall != null && internalConnection)
			{
				ccnCalls.add(ccnCall);
			}
			call.addConnection(this);
			address.addConnection(this);
		}

		public Address getAddress()
		{
			return address;
		}

		public Call getCall()
		{
			return call;
		}

		public int getState()
		{
			return state;
		}

		public int getCallControlState()
		{
			return callControlState;
		}

		/// <summary>Sets the state; false when it was already that state.</summary>
		internal bool setState(int state)
		{
			if (this.state == state)
			{
				return false;
			}
			this.state = state;
			return true;
		}

		internal void setCallControlState(int callControlState)
		{
			this.callControlState = callControlState;
		}

		/// <summary>The terminal connections of the connection, or null for none.</summary>
		public TerminalConnection[] getTerminalConnections()
		{
			lock (terminalConnections)
			{
				return terminalConnections.isEmpty() ? null : (TerminalConnection[])terminalConnections.toArray(new TerminalConnection[0]);
			}
		}

		internal void addTerminalConnection(TerminalConnectionImpl terminalConnection)
		{
			lock (terminalConnections)
			{
				terminalConnections.add(terminalConnection);
			}
		}

		internal void removeTerminalConnection(TerminalConnectionImpl terminalConnection)
		{
			lock (terminalConnections)
			{
				terminalConnections.remove(terminalConnection);
			}
		}

		/// <summary>The connection's id: the call id of its latest CTI call.</summary>
		internal ConnectionIDImpl getConnectionID()
		{
			return new ConnectionIDImpl(C() == null ? null : C().getCallID());
		}

		/// <summary>Drops the connection's CTI call (the CTI Manager then reports it disconnected).</summary>
		public void disconnect()
		{
			ICCNCall ccnCall = C();
			if (ccnCall == null)
			{
				throw new InvalidStateExceptionImpl(new java.lang.StringBuffer().append(toString()).append(" has no call of an observed line to drop").toString());
			}
			ccnCall.Drop();
		}

		/// <summary>Whether the connection stands for a party whose line is not observed.</summary>
		internal bool I()
		{
			return !internalConnection;
		}

		/// <summary>The latest CTI call of the connection, or null.</summary>
		internal ICCNCall C()
		{
			lock (ccnCalls)
			{
				return ccnCalls.isEmpty() ? null : (ICCNCall)ccnCalls.get(ccnCalls.size() - 1);
			}
		}

		internal ICCNCall[] Z()
		{
			lock (ccnCalls)
			{
				return (ICCNCall[])ccnCalls.toArray(new ICCNCall[0]);
			}
		}

		/// <summary>Whether the connection carries at most one CTI call, so that call's end ends the connection.</summary>
		internal bool D()
		{
			lock (ccnCalls)
			{
				return ccnCalls.size() <= 1;
			}
		}

		/// <summary>Adds the CTI call, or takes its place if one of the same call id is there.</summary>
		internal void I(ICCNCall ccnCall)
		{
			lock (ccnCalls)
			{
				for (int i = 0; i < ccnCalls.size(); i++)
				{
					ICCNCall known = (ICCNCall)ccnCalls.get(i);
					if (java.lang.Object.instancehelper_equals(known.getCallID(), ccnCall.getCallID()))
					{
						ccnCalls.remove(known);
						break;
					}
				}
				ccnCalls.add(ccnCall);
			}
		}

		internal void I(ICCNCall ccnCall, CalranexPartyInfo partyInfo)
		{
			I(ccnCall);
			updatePartyInfo(partyInfo, ccnCall.getCallID());
		}

		internal void addPartyInfo(CalranexPartyInfo partyInfo, CCNCallID callID)
		{
			if (partyInfo != null && callID != null)
			{
				cys.put(partyInfo, callID);
			}
		}

		/// <summary>Replaces the party info that came with the call id.</summary>
		internal void updatePartyInfo(CalranexPartyInfo partyInfo, CCNCallID callID)
		{
			java.util.Enumeration infos = cys.keys();
			while (infos.hasMoreElements())
			{
				object info = infos.nextElement();
				if (java.lang.Object.instancehelper_equals(cys.get(info), callID))
				{
					cys.remove(info);
				}
			}
			addPartyInfo(partyInfo, callID);
		}

		internal void removePartyInfo(CalranexPartyInfo partyInfo)
		{
			if (partyInfo != null)
			{
				cys.remove(partyInfo);
			}
		}

		internal bool isPartyInfoEmpty()
		{
			return cys.isEmpty();
		}

		public CalranexHuntConnection getCalranexHuntConnection()
		{
			return huntConnection;
		}

		internal void setCalranexHuntConnection(CalranexHuntConnection huntConnection)
		{
			this.huntConnection = huntConnection;
		}

		internal void setConferenceCI(CCNCallID conferenceCI)
		{
			this.conferenceCI = conferenceCI;
		}

		internal void setPrefixCode(string prefixCode)
		{
			this.prefixCode = prefixCode;
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append("Connection:").append(address).append(prefixCode == null ? "" : "(" + prefixCode + ")").toString();
		}
	}

	/// <summary>The id of a connection: the call id of its CTI call.</summary>
	public sealed class ConnectionIDImpl : java.lang.Object
	{
		private readonly CCNCallID callID;

		internal ConnectionIDImpl(CCNCallID callID)
		{
			this.callID = callID;
		}

		public override bool equals(object obj)
		{
			ConnectionIDImpl other = obj as ConnectionIDImpl;
			return other != null && object.Equals(callID, other.callID);
		}

		public override int hashCode()
		{
			return callID == null ? 0 : callID.hashCode();
		}
	}

	/// <summary>The connection of a hunt pilot; the connections of the agents it offered the call to stand behind it.</summary>
	public sealed class CalranexHuntConnectionImpl : ConnectionImpl, CalranexHuntConnection
	{
		private readonly java.util.ArrayList agents = new java.util.ArrayList();

		internal CalranexHuntConnectionImpl(ProviderImpl provider, CallImpl call, AddressImpl address, ICCNCall ccnCall, int state, int reason, bool internalConnection, bool numberPI, bool namePI, ConnectionImpl agent) : base(provider, call, address, ccnCall, state, reason, internalConnection, numberPI, namePI)
		{
			I(agent);
		}

		internal void I(ConnectionImpl agent)
		{
			lock (agents)
			{
				if (agent != null && !agents.contains(agent))
				{
					agents.add(agent);
				}
			}
		}

		public CalranexConnection[] getAgentConnections()
		{
			lock (agents)
			{
				return agents.isEmpty() ? null : (CalranexConnection[])agents.toArray(new CalranexConnection[0]);
			}
		}
	}
}
