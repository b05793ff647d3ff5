using com.calranex.cti.client;
using com.calranex.jtapi.extensions;
using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A phone of the provider as a JTAPI terminal. Observing it opens its CTI device; it is in
	/// service while the device is. Data pushed to it goes through the device.
	/// </summary>
	public sealed class TerminalImpl : java.lang.Object, CalranexTerminal, ICCNDeviceEvents
	{
		private readonly ProviderImpl provider;
		private readonly ICCNDevice device;
		private readonly java.util.ArrayList observers = new java.util.ArrayList();
		private int state = CalranexTerminal.__Fields.OUT_OF_SERVICE;
		private readonly java.util.ArrayList callObservers = new java.util.ArrayList();
		private readonly java.util.ArrayList addresses = new java.util.ArrayList();
		private readonly java.util.ArrayList terminalConnections = new java.util.ArrayList();
		private readonly com.calranex.cti.util.Condition pickupCondition = new com.calranex.cti.util.Condition();

		internal TerminalImpl(ProviderImpl provider, ICCNDevice device)
		{
			this.provider = provider;
			this.device = device;
		}

		public string getName()
		{
			return device.getName();
		}

		public Provider getProvider()
		{
			return provider;
		}

		/// <summary>The phone's terminal connections in calls, or null for none.</summary>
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

		public int getState()
		{
			return state;
		}

		/// <summary>Adds the observer; the device is opened for the first one, and comes into service
		/// later (CalranexTermInServiceEv).</summary>
		public void addObserver(TerminalObserver observer)
		{
			lock (this)
			{
				lock (observers)
				{
					if (!observers.contains(observer))
					{
						observers.add(observer);
					}
				}
				if (!device.isOpen())
				{
					device.Open(this, 0);
				}
			}
		}

		public void removeObserver(TerminalObserver observer)
		{
			lock (observers)
			{
				observers.remove(observer);
			}
		}

		/// <summary>
		/// Adds the observer of the phone's calls; the first one opens the phone's lines, whose call
		/// events then reach the calls' observers on the observer thread.
		/// </summary>
		public void addCallObserver(CallObserver observer)
		{
			lock (this)
			{
				lock (callObservers)
				{
					if (callObservers.contains(observer))
					{
						return;
					}
					callObservers.add(observer);
				}
				if (addresses.isEmpty())
				{
					java.util.Enumeration lines = device.EnumerateLines();
					while (lines.hasMoreElements())
					{
						IntraProviderAddress address = provider.getAddress((ICCNLine)lines.nextElement());
						addresses.add(address);
						address.open();
					}
				}
			}
		}

		/// <summary>
		/// Removes the observer; it gets CallObservationEndedEv for the calls it was observing, and
		/// the last one closes the phone's lines.
		/// </summary>
		public void removeCallObserver(CallObserver observer)
		{
			lock (this)
			{
				lock (callObservers)
				{
					if (!callObservers.remove(observer))
					{
						return;
					}
				}
				TerminalConnection[] current = getTerminalConnections();
				for (int i = 0; current != null && i < current.Length; i++)
				{
					((CallImpl)current[i].getConnection().getCall()).removeObserver(observer);
				}
				if (callObservers.isEmpty())
				{
					while (!addresses.isEmpty())
					{
						IntraProviderAddress address = (IntraProviderAddress)addresses.get(0);
						addresses.remove(address);
						address.close();
					}
				}
			}
		}

		internal CallObserver[] getCallObservers()
		{
			lock (callObservers)
			{
				return (CallObserver[])callObservers.toArray(new CallObserver[0]);
			}
		}

		/// <summary>A call was offered to the phone for pickup.</summary>
		internal void setPickupCondition()
		{
			pickupCondition.set();
		}

		/// <summary>Pushes the text (UTF-8) to the phone; returns its reply, or null for none.</summary>
		public string sendData(string data)
		{
			byte[] reply = device.SendDeviceDataObject(global::System.Text.Encoding.UTF8.GetBytes(data), 0);
			return reply == null ? null : global::System.Text.Encoding.UTF8.GetString(reply);
		}

		public void DeviceInService(ICCNDevice device)
		{
			state = CalranexTerminal.__Fields.IN_SERVICE;
			lock (observers)
			{
				java.util.Iterator iterator = observers.iterator();
				while (iterator.hasNext())
				{
					provider.deliver((TerminalObserver)iterator.next(), new TermEv[] { new CalranexTermInServiceEvImpl() });
				}
			}
		}

		public void DeviceOutOfService(ICCNDevice device, int reason)
		{
			state = CalranexTerminal.__Fields.OUT_OF_SERVICE;
		}

		public void DeviceClosed(ICCNDevice device, int reason)
		{
			state = CalranexTerminal.__Fields.OUT_OF_SERVICE;
		}

		public override string toString()
		{
			return getName();
		}
	}
}
