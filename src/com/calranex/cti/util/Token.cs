namespace com.calranex.cti.util
{
	/// <summary>
	/// A named gate that threads wait on while it is suspended; resume opens it and wakes them.
	/// </summary>
	public class Token : java.lang.Object
	{
		private bool suspended;

		private readonly string name;

		/// <summary>An open gate without a name, such as the token of a provider session.</summary>
		public Token()
		{
		}

		public Token(bool suspended, string name)
		{
			this.suspended = suspended;
			this.name = name;
		}

		public virtual bool isSuspended()
		{
			lock (this)
			{
				return suspended;
			}
		}

		public virtual void resume()
		{
			lock (this)
			{
				suspended = false;
				global::System.Threading.Monitor.PulseAll(this);
			}
		}

		public override string toString()
		{
			return name;
		}
	}
}
