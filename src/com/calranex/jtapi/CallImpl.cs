using com.calranex.cti.client;
using com.calranex.cti.util;
using com.calranex.jtapi.extensions;
using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A call of the provider, one per global call id: its connections, its parties as the CTI
	/// Manager names them, and the observers that hear its events. Its CallManager (cqh) turns the
	/// CTI events of the lines in the call into the call's state and events.
	/// </summary>
	public partial class CallImpl : java.lang.Object, CalranexCall
	{
		internal readonly ProviderImpl provider;

		/// <summary>The call's engine.</summary>
		internal readonly CallManager cqh;

		/// <summary>The global call id, null until the CTI Manager gives one.</summary>
		internal CCNGlobalCallID H;

		/// <summary>Waiters of requests on the call: DTMF played (cqn), far end reached (cqi), forward (cqj), transfer (cql).</summary>
		internal Semaphore cqn;

		internal Semaphore cql;

		internal Semaphore cqi;

		internal Semaphore cqj;

		/// <summary>The security status of the last call-state event.</summary>
		internal int Q;

		/// <summary>The JTAPI call state (Call.IDLE, ACTIVE, INVALID).</summary>
		internal int cqe = Call.__Fields.IDLE;

		/// <summary>The address that stands for a party the CTI Manager does not name.</summary>
		internal AddressImpl V;

		/// <summary>The previous called party of a redirected call.</summary>
		internal Address cqt;

		/// <summary>Forward destinations still expected to join the call.</summary>
		internal VectorLight U;

		private readonly java.util.ArrayList connections = new java.util.ArrayList();

		/// <summary>The observers of the call.</summary>
		internal readonly ProxyMap cqg = new ProxyMap();

		private readonly java.util.Hashtable ccnCalls = new java.util.Hashtable();

		private readonly java.util.ArrayList externalAddresses = new java.util.ArrayList();

		private Address callingAddress;

		private Address calledAddress;

		private Address lastRedirectedAddress;

		private Address modifiedCallingAddress;

		private Address modifiedCalledAddress;

		private bool callingAddressPI = true;

		private bool callingNamePI = true;

		private bool calledAddressPI = true;

		private bool calledNamePI = true;

		private string callingDisplayName;

		private string calledDisplayName;

		private string callingUnicodeDisplayName;

		private string calledUnicodeDisplayName;

		private int callingUnicodeLocale;

		private int calledUnicodeLocale;

		private string globalizedCallingParty;

		private CalranexPartyInfo callingPartyInfo;

		private CalranexPartyInfo calledPartyInfo;

		private object callingMultiMediaInfo;

		private object calledMultiMediaInfo;

		private bool conference;

		private string[] conferenceBridge;

		private int forwardAllKeyPressIndicator;

		internal CallImpl(ProviderImpl provider, CCNGlobalCallID globalCallID)
		{
			this.provider = provider;
			H = globalCallID;
			V = new ExtraProviderAddress("", null, 4);
			cqh = new CallManager(provider, this);
		}

		public Provider getProvider()
		{
			return provider;
		}

		public int getState()
		{
			return cqe;
		}

		internal object getCallID()
		{
			return H;
		}

		/// <summary>The connections of the call, in the order they were made (none: an empty array).</summary>
		public Connection[] getConnections()
		{
			lock (connections)
			{
				return (Connection[])connections.toArray(new Connection[0]);
			}
		}

		internal void addConnection(ConnectionImpl connection)
		{
			lock (connections)
			{
				connections.add(connection);
			}
		}

		/// <summary>The addresses of the call's connections.</summary>
		internal AddressImpl[] A()
		{
			Connection[] all = getConnections();
			AddressImpl[] addresses = new AddressImpl[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				addresses[i] = (AddressImpl)all[i].getAddress();
			}
			return addresses;
		}

		/// <summary>The call's connection at the address, or null.</summary>
		internal Connection C(Address address)
		{
			Connection[] all = getConnections();
			for (int i = 0; i < all.Length; i++)
			{
				if (java.lang.Object.instancehelper_equals(all[i].getAddress(), address))
				{
					return all[i];
				}
			}
			return null;
		}

		/// <summary>Takes the connection at the address out of the call, and out of its engine's tables when asked.</summary>
		internal void C(Address address, bool fromExternal, bool fromInternal)
		{
			ConnectionImpl connection = (ConnectionImpl)C(address);
			if (connection == null)
			{
				return;
			}
			lock (connections)
			{
				connections.remove(connection);
			}
			((AddressImpl)address).removeConnection(connection);
			if (fromExternal)
			{
				cqh.cru.remove(connection);
			}
			if (fromInternal)
			{
				cqh.crt.remove(address);
			}
		}

		/// <summary>The CTI call of the line at the address in this call, or null.</summary>
		internal ICCNCall Z(AddressImpl address)
		{
			return (ICCNCall)ccnCalls.get(address);
		}

		internal void putCCNCall(AddressImpl address, ICCNCall ccnCall)
		{
			ccnCalls.put(address, ccnCall);
		}

		internal void insertExternalAddress(ExtraProviderAddress address)
		{
			lock (externalAddresses)
			{
				if (address != null && !externalAddresses.contains(address))
				{
					externalAddresses.add(address);
				}
			}
		}

		public Address getCallingAddress()
		{
			return callingAddress;
		}

		public Address getCalledAddress()
		{
			return calledAddress;
		}

		public Address getCurrentCallingAddress()
		{
			return callingAddress;
		}

		public Address getCurrentCalledAddress()
		{
			return calledAddress;
		}

		public Address getLastRedirectedAddress()
		{
			return lastRedirectedAddress;
		}

		internal void setLastRedirectedAddress(Address address)
		{
			lastRedirectedAddress = address;
		}

		public Address getModifiedCalledAddress()
		{
			return modifiedCalledAddress;
		}

		/// <summary>Sets the calling party and its number and name presentation.</summary>
		internal void B(Address address, bool addressPI, bool namePI)
		{
			callingAddress = address;
			callingAddressPI = addressPI;
			callingNamePI = namePI;
		}

		/// <summary>Sets the called party and its number and name presentation.</summary>
		internal void D(Address address, bool addressPI, bool namePI)
		{
			if (calledAddress != null && address != null && !java.lang.Object.instancehelper_equals(calledAddress, address))
			{
				cqt = calledAddress;
			}
			calledAddress = address;
			calledAddressPI = addressPI;
			calledNamePI = namePI;
		}

		internal void Z(Address address, bool addressPI, bool namePI)
		{
			D(address, addressPI, namePI);
		}

		internal void I(string callingDisplayName)
		{
			this.callingDisplayName = callingDisplayName;
		}

		internal void Z(string calledDisplayName)
		{
			this.calledDisplayName = calledDisplayName;
		}

		internal void C(string globalizedCallingParty)
		{
			this.globalizedCallingParty = globalizedCallingParty;
		}

		internal void I(AddressImpl modifiedCallingAddress)
		{
			this.modifiedCallingAddress = modifiedCallingAddress;
		}

		internal void setModifiedCalledAddress(AddressImpl modifiedCalledAddress)
		{
			this.modifiedCalledAddress = modifiedCalledAddress;
		}

		public bool getCurrentCallingAddressPI()
		{
			return callingAddressPI;
		}

		public bool getCurrentCalledAddressPI()
		{
			return calledAddressPI;
		}

		public bool getCurrentCallingDisplayNamePI()
		{
			return callingNamePI;
		}

		public bool getCurrentCalledDisplayNamePI()
		{
			return calledNamePI;
		}

		public string getCurrentCallingPartyDisplayName()
		{
			return callingDisplayName;
		}

		public string getCurrentCalledPartyDisplayName()
		{
			return calledDisplayName;
		}

		public string getCurrentCallingPartyUnicodeDisplayName()
		{
			return callingUnicodeDisplayName;
		}

		public string getCurrentCalledPartyUnicodeDisplayName()
		{
			return calledUnicodeDisplayName;
		}

		public int getCurrentCallingPartyUnicodeDisplayNamelocale()
		{
			return callingUnicodeLocale;
		}

		public int getCurrentCalledPartyUnicodeDisplayNamelocale()
		{
			return calledUnicodeLocale;
		}

		internal void setCurrentCallingPartyUnicodeDisplayName(string name)
		{
			callingUnicodeDisplayName = name;
		}

		internal void setCurrentCalledPartyUnicodeDisplayName(string name)
		{
			calledUnicodeDisplayName = name;
		}

		internal void setCurrentCallingPartyUnicodeDisplayNamelocale(int locale)
		{
			callingUnicodeLocale = locale;
		}

		internal void setCurrentCalledPartyUnicodeDisplayNamelocale(int locale)
		{
			calledUnicodeLocale = locale;
		}

		internal void setCurrentCallingPartyInfo(CalranexPartyInfo info)
		{
			callingPartyInfo = info;
		}

		internal void setCurrentCalledPartyInfo(CalranexPartyInfo info)
		{
			calledPartyInfo = info;
		}

		internal object getCallingTerminalMultiMediaCapabilityInfo()
		{
			return callingMultiMediaInfo;
		}

		internal object getCalledTerminalMultiMediaCapabilityInfo()
		{
			return calledMultiMediaInfo;
		}

		internal void setCallingTerminalMultiMediaCapabilityInfo(object info)
		{
			callingMultiMediaInfo = info;
		}

		internal void setCalledTerminalMultiMediaCapabilityInfo(object info)
		{
			calledMultiMediaInfo = info;
		}

		internal void setConference(bool conference)
		{
			this.conference = conference;
		}

		internal void setLocalConferenceBridgeId(string bridgeId, string bridgeName, string bridgeDevice)
		{
			conferenceBridge = new string[] { bridgeId, bridgeName, bridgeDevice };
		}

		internal void setCFwdAllKeyPressIndicator(int indicator)
		{
			forwardAllKeyPressIndicator = indicator;
		}

		/// <summary>Adds the observers the call does not have yet.</summary>
		internal void addObservers(CallObserver[] added)
		{
			for (int i = 0; i < added.Length; i++)
			{
				cqg.add(new ObserverProxy(provider, added[i]));
			}
		}

		/// <summary>Ends the observer's observation of the call with CallObservationEndedEv.</summary>
		internal void removeObserver(CallObserver observer)
		{
			VectorLight ended = new VectorLight();
			ended.addElement(new ObserverProxy(provider, observer));
			sendObservationEnded(ended);
		}

		/// <summary>Ends every observer's observation of the call.</summary>
		internal void endObservation()
		{
			VectorLight ended = new VectorLight();
			Iterator proxies = cqg.keys();
			while (proxies.hasMoreElements())
			{
				ended.addElement(proxies.nextElement());
			}
			sendObservationEnded(ended);
		}

		/// <summary>Each of the observers (ObserverProxy) the call has gets CallObservationEndedEv and leaves the call.</summary>
		internal void sendObservationEnded(VectorLight ended)
		{
			Iterator proxies = ended.elements();
			while (proxies.hasMoreElements())
			{
				ObserverProxy proxy = (ObserverProxy)proxies.nextElement();
				if (cqg.remove(proxy))
				{
					proxy.deliver(new CallEv[] { new CallObservationEndedEvImpl(this, 100, 136, 0) });
				}
			}
		}

		/// <summary>Delivers the events, in order, to every observer of the call on the observer thread.</summary>
		internal void deliver(CallEv[] events)
		{
			Iterator proxies = cqg.keys();
			while (proxies.hasMoreElements())
			{
				((ObserverProxy)proxies.nextElement()).deliver(events);
			}
		}

		/// <summary>Delivers the set's events to the observers (ObserverProxy) given.</summary>
		internal void deliverEvents(JtapiCallEventSet events, VectorLight observers)
		{
			Iterator proxies = observers.elements();
			while (proxies.hasMoreElements())
			{
				((ObserverProxy)proxies.nextElement()).deliver(events.getEvents());
			}
		}

		/// <summary>The hunt-pilot connections of the call, or null for none.</summary>
		internal CalranexHuntConnection[] getHuntConnections()
		{
			Connection[] all = getConnections();
			java.util.ArrayList hunts = new java.util.ArrayList();
			for (int i = 0; i < all.Length; i++)
			{
				if (all[i] is CalranexHuntConnection)
				{
					hunts.add(all[i]);
				}
			}
			return hunts.isEmpty() ? null : (CalranexHuntConnection[])hunts.toArray(new CalranexHuntConnection[0]);
		}

		/// <summary>The call's global call id and the CTI call on the line, for traces.</summary>
		internal string toString(ICCNCall ccnCall)
		{
			return new java.lang.StringBuffer().append(toString()).append(" CCNCall=").append(CTITrace.callToString(ccnCall)).toString();
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append("Call:").append(CTITrace.globalCallIDToString(H)).toString();
		}
	}
}
