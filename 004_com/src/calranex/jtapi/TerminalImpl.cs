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

		/// <summary>None: calls are not followed yet.</summary>
		public TerminalConnection[] getTerminalConnections()
		{
			return null;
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

		public void addCallObserver(CallObserver observer)
		{
			throw new MethodNotSupportedException("Calls are not observed yet");
		}

		public void removeCallObserver(CallObserver observer)
		{
			throw new MethodNotSupportedException("Calls are not observed yet");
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
