namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// A line of a device, named by its directory number and partition. A line is restricted in
	/// its own right when made so, or because its device is.
	/// </summary>
	public class Line : java.lang.Object, ICCNLine
	{
		private readonly Provider provider;

		private readonly Device device;

		private readonly string name;

		private readonly string partition;

		private readonly bool lineRestricted;

		private readonly bool parkDN;

		private bool restricted;

		private bool reOpenDisabled;

		internal Line(Provider provider, Device device, string name, string partition, bool restricted, bool parkDN)
		{
			this.provider = provider;
			this.device = device;
			this.name = name;
			this.partition = partition;
			this.lineRestricted = restricted;
			this.restricted = restricted;
			this.parkDN = parkDN;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual string getPartition()
		{
			return partition;
		}

		/// <summary>Lines are opened with the call jobs; the provider's jobs only list them.</summary>
		public virtual void Open(ICCNLineEvents observer)
		{
			throw new UnsupportedOperationException();
		}

		public virtual ICCNDevice getDevice()
		{
			return device;
		}

		public virtual void Close()
		{
			throw new UnsupportedOperationException();
		}

		public virtual bool isOpen()
		{
			return false;
		}

		public virtual java.util.Enumeration EnumerateCalls()
		{
			throw new UnsupportedOperationException();
		}

		public virtual ICCNCall StartMonitor(CCNCallID monitoredCall, int monitorMode, int toneDirection)
		{
			throw new UnsupportedOperationException();
		}

		public virtual bool isRestricted()
		{
			return restricted;
		}

		public virtual void setIsRestricted(bool restricted)
		{
			this.restricted = restricted;
		}

		public virtual bool isLineRestricted()
		{
			return lineRestricted;
		}

		/// <summary>The line is not opened again after a failover.</summary>
		public virtual void disableReOpen()
		{
			reOpenDisabled = true;
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append(name).append(":").append(partition).toString();
		}
	}
}
