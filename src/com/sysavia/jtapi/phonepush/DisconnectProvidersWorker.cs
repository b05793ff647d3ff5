using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using javax.telephony;

namespace com.sysavia.jtapi.phonepush
{
	/// <summary>
	/// Shuts the given providers down, one after another; a provider that fails to shut down does not
	/// stop the others.
	/// </summary>
	[Implements(new string[]
	{
		"java.lang.Runnable"
	})]
	internal sealed class DisconnectProvidersWorker : java.lang.Object, Runnable
	{
		[Signature("(Ljava/util/List<Ljavax/telephony/Provider;>;)V")]
		public DisconnectProvidersWorker(List providers)
		{
			this.providers = providers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			Iterator iterator = providers.iterator();
			while (iterator.hasNext())
			{
				Provider provider = (Provider)iterator.next();
				try
				{
					provider.shutdown();
				}
				catch (java.lang.Exception)
				{
				}
			}
		}

		[Signature("Ljava/util/List<Ljavax/telephony/Provider;>;")]
		private List providers;
	}
}
