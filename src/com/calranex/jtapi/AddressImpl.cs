using com.calranex.cti.client;
using javax.telephony;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A directory number in a partition, as a party of calls: a line of the provider
	/// (IntraProviderAddress) or any other party (ExtraProviderAddress). Its type tells what kind
	/// of party it is (1 a line, 2 or 3 outside the cluster, 4 unknown, 5 monitoring, 6 hunt pilot).
	/// </summary>
	public abstract class AddressImpl : java.lang.Object, extensions.CalranexAddress
	{
		private readonly string name;

		/// <summary>The partition.</summary>
		internal string D;

		private int type;

		private bool park;

		private string displayName;

		private readonly java.util.ArrayList connections = new java.util.ArrayList();

		internal AddressImpl(string name, string partition, int type)
		{
			this.name = name;
			D = partition;
			this.type = type;
		}

		public virtual string getName()
		{
			return name;
		}

		public string getPartition()
		{
			return D;
		}

		public int getType()
		{
			return type;
		}

		internal void I(int type)
		{
			this.type = type;
		}

		/// <summary>Marks the address as a park number.</summary>
		internal void I(bool park)
		{
			this.park = park;
		}

		internal void setDisplayName(string displayName)
		{
			this.displayName = displayName;
		}

		/// <summary>Whether the address's calls are observed: its line is open and sends its call events.</summary>
		internal virtual bool I()
		{
			return false;
		}

		/// <summary>The connections of calls at the address (none: an empty array).</summary>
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

		internal void removeConnection(ConnectionImpl connection)
		{
			lock (connections)
			{
				connections.remove(connection);
			}
		}

		public virtual int getState()
		{
			return extensions.CalranexAddress.__Fields.OUT_OF_SERVICE;
		}

		/// <summary>Only a line of the provider can be observed.</summary>
		public virtual void addObserver(AddressObserver observer)
		{
			throw new MethodNotSupportedException(new java.lang.StringBuffer().append(name).append(" is not a line of the provider").toString());
		}

		public virtual void removeObserver(AddressObserver observer)
		{
		}

		internal string toPrintString()
		{
			return new java.lang.StringBuffer().append(name).append(":").append(D).append(" type=").append(type).append(park ? " park" : "").append(displayName == null ? "" : " \"" + displayName + "\"").toString();
		}

		public override string toString()
		{
			return name;
		}
	}

	/// <summary>
	/// A line of one of the provider's devices. Its calls are observed while its line observer has
	/// the line open: for the call observers of its terminal, or for its own address observers,
	/// which hear when it comes into service.
	/// </summary>
	public sealed class IntraProviderAddress : AddressImpl
	{
		private readonly ProviderImpl provider;

		private readonly ICCNLine line;

		private LineObserverImpl lineObserver;

		private int users;

		private int state = extensions.CalranexAddress.__Fields.OUT_OF_SERVICE;

		private readonly java.util.ArrayList observers = new java.util.ArrayList();

		internal IntraProviderAddress(ProviderImpl provider, ICCNLine line) : base(line.getName(), line.getPartition(), 1)
		{
			this.provider = provider;
			this.line = line;
		}

		internal ICCNLine getLine()
		{
			return line;
		}

		/// <summary>The lines of the address: its one line.</summary>
		internal com.calranex.cti.util.Iterator K()
		{
			com.calranex.cti.util.VectorLight lines = new com.calranex.cti.util.VectorLight();
			lines.addElement(line);
			return lines.elements();
		}

		internal int H()
		{
			return 1;
		}

		/// <summary>Opens the line for one more user (the first opens it).</summary>
		internal void open()
		{
			lock (this)
			{
				if (users++ == 0)
				{
					lineObserver = new LineObserverImpl(provider, new AddressCallObserver(provider, this), line, true);
					lineObserver.open();
				}
			}
		}

		/// <summary>Closes the line for one user (the last closes it).</summary>
		internal void close()
		{
			lock (this)
			{
				if (users > 0 && --users == 0)
				{
					lineObserver.close();
					lineObserver = null;
					state = extensions.CalranexAddress.__Fields.OUT_OF_SERVICE;
				}
			}
		}

		internal override bool I()
		{
			lock (this)
			{
				return lineObserver != null;
			}
		}

		public override int getState()
		{
			return state;
		}

		/// <summary>The line's service state; coming into service is told to the address's observers.</summary>
		internal void setState(int state)
		{
			this.state = state;
			if (state == extensions.CalranexAddress.__Fields.IN_SERVICE)
			{
				lock (observers)
				{
					for (int i = 0; i < observers.size(); i++)
					{
						provider.deliver((AddressObserver)observers.get(i), new javax.telephony.events.AddrEv[] { new CalranexAddrInServiceEvImpl() });
					}
				}
			}
		}

		/// <summary>Adds the observer and opens the line for it.</summary>
		public override void addObserver(AddressObserver observer)
		{
			lock (observers)
			{
				if (observers.contains(observer))
				{
					return;
				}
				observers.add(observer);
			}
			open();
		}

		public override void removeObserver(AddressObserver observer)
		{
			lock (observers)
			{
				if (!observers.remove(observer))
				{
					return;
				}
			}
			close();
		}
	}

	/// <summary>A party that is not a line of the provider.</summary>
	public sealed class ExtraProviderAddress : AddressImpl
	{
		internal ExtraProviderAddress(string name, string partition, int type) : base(name, partition, type)
		{
		}
	}
}
