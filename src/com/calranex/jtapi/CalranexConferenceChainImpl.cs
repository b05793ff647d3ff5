using com.calranex.jtapi.extensions;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Conferences linked through one bridge party: the bridge connection in each linked call.
	/// </summary>
	public sealed class CalranexConferenceChainImpl : java.lang.Object, CalranexConferenceChain
	{
		private readonly string name;
		private readonly java.util.ArrayList connections = new java.util.ArrayList();

		internal CalranexConferenceChainImpl(string name)
		{
			this.name = name;
		}

		/// <summary>Adds a call's bridge connection once.</summary>
		internal void addConnection(ConnectionImpl connection)
		{
			lock (connections)
			{
				if (!connections.contains(connection))
				{
					connections.add(connection);
				}
			}
		}

		/// <summary>True while a bridge connection of the call in the chain is not disconnected.</summary>
		internal bool contains(CallImpl call)
		{
			lock (connections)
			{
				java.util.Iterator iterator = connections.iterator();
				while (iterator.hasNext())
				{
					ConnectionImpl connection = (ConnectionImpl)iterator.next();
					if (connection.getCall() == call && connection.getState() != javax.telephony.Connection.__Fields.DISCONNECTED)
					{
						return true;
					}
				}
				return false;
			}
		}

		public override string toString()
		{
			return name;
		}
	}
}
