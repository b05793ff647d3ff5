using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>The calls of a provider, one per global call id.</summary>
	public sealed class CallFactory : java.lang.Object
	{
		private readonly ProviderImpl provider;

		private readonly java.util.Hashtable calls = new java.util.Hashtable();

		internal CallFactory(ProviderImpl provider)
		{
			this.provider = provider;
		}

		/// <summary>The call of the global call id, or null.</summary>
		internal CallImpl C(CCNGlobalCallID globalCallID)
		{
			return globalCallID == null ? null : (CallImpl)calls.get(globalCallID);
		}

		/// <summary>The call of the global call id, made if it is new.</summary>
		internal CallImpl I(CCNGlobalCallID globalCallID)
		{
			lock (calls)
			{
				CallImpl call = C(globalCallID);
				if (call == null)
				{
					call = new CallImpl(provider, globalCallID);
					calls.put(globalCallID, call);
				}
				return call;
			}
		}

		/// <summary>
		/// A call made by createCall takes the global call id the CTI Manager gave its first CTI call;
		/// returns the call that holds the id (the one the line's events made first, if any).
		/// </summary>
		internal CallImpl bind(CallImpl call, CCNGlobalCallID globalCallID)
		{
			lock (calls)
			{
				CallImpl known = C(globalCallID);
				if (known != null)
				{
					return known;
				}
				call.H = globalCallID;
				calls.put(globalCallID, call);
				return call;
			}
		}

		/// <summary>The call now goes by another global call id.</summary>
		internal void I(CCNGlobalCallID oldID, CCNGlobalCallID newID)
		{
			lock (calls)
			{
				CallImpl call = (CallImpl)calls.remove(oldID);
				if (call != null)
				{
					call.H = newID;
					calls.put(newID, call);
				}
			}
		}

		/// <summary>Forgets the call (it has become invalid).</summary>
		internal void Z(CallImpl call)
		{
			lock (calls)
			{
				if (call.H != null && calls.get(call.H) == call)
				{
					calls.remove(call.H);
				}
			}
		}
	}
}
