using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Delivers a provider's events (its own, its terminals', its addresses' and its calls') to their observers, in the order
	/// they were queued, on a thread of its own; an observer that throws does not stop the others.
	/// </summary>
	internal sealed class ObserverThread : java.lang.Thread
	{
		private readonly java.util.ArrayList queue = new java.util.ArrayList();
		private bool closed;

		internal ObserverThread(string name) : base(name)
		{
			setDaemon(true);
		}

		internal void deliver(ProviderObserver observer, ProvEv[] events)
		{
			queueDelivery(observer, events);
		}

		internal void deliver(TerminalObserver observer, TermEv[] events)
		{
			queueDelivery(observer, events);
		}

		internal void deliver(AddressObserver observer, AddrEv[] events)
		{
			queueDelivery(observer, events);
		}

		internal void deliver(CallObserver observer, CallEv[] events)
		{
			queueDelivery(observer, events);
		}

		private void queueDelivery(object observer, Ev[] events)
		{
			lock (queue)
			{
				queue.add(new object[] { observer, events });
				global::System.Threading.Monitor.PulseAll(queue);
			}
		}

		/// <summary>Ends the thread once the events queued so far are delivered.</summary>
		internal void close()
		{
			lock (queue)
			{
				closed = true;
				global::System.Threading.Monitor.PulseAll(queue);
			}
		}

		public override void run()
		{
			while (true)
			{
				object[] delivery;
				lock (queue)
				{
					while (queue.isEmpty() && !closed)
					{
						global::System.Threading.Monitor.Wait(queue);
					}
					if (queue.isEmpty())
					{
						return;
					}
					delivery = (object[])queue.get(0);
					queue.remove(delivery);
				}
				try
				{
					if (delivery[1] is ProvEv[])
					{
						((ProviderObserver)delivery[0]).providerChangedEvent((ProvEv[])delivery[1]);
					}
					else if (delivery[1] is AddrEv[])
					{
						((AddressObserver)delivery[0]).addressChangedEvent((AddrEv[])delivery[1]);
					}
					else if (delivery[1] is CallEv[])
					{
						((CallObserver)delivery[0]).callChangedEvent((CallEv[])delivery[1]);
					}
					else
					{
						((TerminalObserver)delivery[0]).terminalChangedEvent((TermEv[])delivery[1]);
					}
				}
				catch (global::System.Exception)
				{
				}
			}
		}
	}
}
