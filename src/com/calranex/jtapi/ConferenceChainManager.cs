namespace com.calranex.jtapi
{
	/// <summary>
	/// The provider's conference chains. Two conferences are chained by a bridge party, whose
	/// address name (a "cbn" number) is the same in both calls; each such name has one chain that
	/// holds the bridge connections of every call it links.
	/// </summary>
	public sealed class ConferenceChainManager : java.lang.Object
	{
		private readonly ProviderImpl provider;
		private readonly java.util.Hashtable chains = new java.util.Hashtable();

		internal ConferenceChainManager(ProviderImpl provider)
		{
			this.provider = provider;
		}

		/// <summary>The chain of the bridge connection's address name, made when there is none.</summary>
		internal CalranexConferenceChainImpl I(ConnectionImpl connection)
		{
			lock (chains)
			{
				string name = connection.getAddress().getName();
				CalranexConferenceChainImpl chain = (CalranexConferenceChainImpl)chains.get(name);
				if (chain == null)
				{
					chain = new CalranexConferenceChainImpl(name);
					chains.put(name, chain);
					provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("ConferenceChainManager: new chain ").append(name).toString());
				}
				return chain;
			}
		}

		/// <summary>The chain that links the call, or null.</summary>
		internal CalranexConferenceChainImpl Z(CallImpl call)
		{
			lock (chains)
			{
				java.util.Enumeration elements = chains.elements();
				while (elements.hasMoreElements())
				{
					CalranexConferenceChainImpl chain = (CalranexConferenceChainImpl)elements.nextElement();
					if (chain.contains(call))
					{
						return chain;
					}
				}
				return null;
			}
		}
	}
}
