using com.calranex.cti.util;
using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	/// <summary>An observer of calls as a call holds it: its events go to it on the provider's observer thread.</summary>
	public sealed class ObserverProxy : java.lang.Object
	{
		private readonly ProviderImpl provider;

		private readonly CallObserver observer;

		internal ObserverProxy(ProviderImpl provider, CallObserver observer)
		{
			this.provider = provider;
			this.observer = observer;
		}

		internal void deliver(CallEv[] events)
		{
			provider.deliver(observer, events);
		}

		/// <summary>Two proxies are equal when they stand for the same observer.</summary>
		public override bool equals(object obj)
		{
			ObserverProxy other = obj as ObserverProxy;
			return other != null && other.observer == observer;
		}

		public override int hashCode()
		{
			return observer.GetHashCode();
		}
	}

	/// <summary>The observers (ObserverProxy) of a call, each once.</summary>
	public sealed class ProxyMap : java.lang.Object
	{
		private readonly VectorLight proxies = new VectorLight();

		internal void add(ObserverProxy proxy)
		{
			lock (proxies)
			{
				if (!proxies.contains(proxy))
				{
					proxies.addElement(proxy);
				}
			}
		}

		internal bool remove(ObserverProxy proxy)
		{
			lock (proxies)
			{
				return proxies.removeElement(proxy);
			}
		}

		internal bool containsProxy(ObserverProxy proxy)
		{
			lock (proxies)
			{
				return proxies.contains(proxy);
			}
		}

		/// <summary>The proxies, from a copy taken when it is called.</summary>
		internal Iterator keys()
		{
			lock (proxies)
			{
				VectorLight copy = new VectorLight();
				Iterator elements = proxies.elements();
				while (elements.hasMoreElements())
				{
					copy.addElement(elements.nextElement());
				}
				return copy.elements();
			}
		}
	}

	/// <summary>The events of one delivery, in order.</summary>
	public sealed class JtapiCallEventSet : java.lang.Object
	{
		private readonly CallEv[] events;

		internal JtapiCallEventSet(java.util.Enumeration elements)
		{
			java.util.ArrayList list = new java.util.ArrayList();
			while (elements.hasMoreElements())
			{
				list.add(elements.nextElement());
			}
			events = (CallEv[])list.toArray(new CallEv[0]);
		}

		internal CallEv[] getEvents()
		{
			return events;
		}
	}
}
