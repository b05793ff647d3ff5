/*
 * Keeps one shared cache of JTAPI Provider objects, keyed by the provider key strings a
 * JTAPICredential produces. getProviders creates missing providers through the default JtapiPeer,
 * reuses cached ones and collects per-key failure messages. It throws only when no provider could
 * be obtained. The disconnect methods remove entries from the cache and pass the removed providers
 * to a background worker on a single-thread executor. getInstance and getProviders are
 * synchronized on the class and the instance respectively, and the cache is a ConcurrentHashMap.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.calranex.cti.util;
using java.lang;
using java.net;
using java.util;
using java.util.concurrent;
using Iterator = java.util.Iterator;
using Map = java.util.Map;
using javax.telephony;

namespace com.sysavia.jtapi.phonepush
{
	// Token: 0x02000005 RID: 5
	internal sealed class JTAPIProviders : java.lang.Object
	{
		// Token: 0x0600000F RID: 15 RVA: 0x00002164 File Offset: 0x00002164
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			159,
			156,
			103,
			138
		})]
		public static JTAPIProviders getInstance()
		{
			// Lazy creation, synchronized so that threads calling this at the same time share one instance.
			if (JTAPIProviders._instance == null)
			{
				JTAPIProviders._instance = new JTAPIProviders();
			}
			return JTAPIProviders._instance;
		}

		// Token: 0x06000010 RID: 16 RVA: 0x0000228C File Offset: 0x0000228C
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[]
		{
			"com.sysavia.jtapi.phonepush.ProviderCreationFailedException"
		})]
		[Signature("(Lcom/sysavia/jtapi/phonepush/JTAPICredential;)Ljava/util/List<Ljavax/telephony/Provider;>;")]
		[LineNumberTable(new byte[]
		{
			159,
			177,
			103,
			102,
			102,
			153,
			111,
			104,
			112,
			106,
			107,
			144,
			127,
			19,
			100,
			240,
			53,
			235,
			80,
			104,
			173
		})]
		public List getProviders(JTAPICredential jtapiCredential)
		{
			// Each key's text before the first "::" is used as the domain for the connection
			// string.
			List providerKeys = jtapiCredential.toProviderKeys();
			ArrayList arrayList = new ArrayList();
			HashMap hashMap = new HashMap();
			Iterator iterator = providerKeys.iterator();
			while (iterator.hasNext())
			{
				string text = (string)iterator.next();
				try
				{
					// A provider is created only on a cache miss. Because this method is
					// synchronized, two getProviders calls cannot both create a provider for the
					// same key.
					if (!this.providers.containsKey(text))
					{
						JtapiPeer jtapiPeer = JtapiPeerFactory.getJtapiPeer(null);
						// For a key "abc::x" the domain is "abc". A key without "::" is used whole
						// as the domain.
						string domain = java.lang.String.instancehelper_split(text, "::")[0];
						string connection = jtapiCredential.toConnectionString(domain);
						Provider value = jtapiPeer.getProvider(connection);
						this.providers.put(text, value);
					}
					arrayList.add((Provider)this.providers.get(text));
				}
				catch (java.lang.Exception e)
				{
					// The message is stored per key, so the exception can report which keys failed
					// and why.
					hashMap.put(text, e.getMessage());
				}
			}

			// If at least one key succeeds, the failure messages are dropped and only the working
			// providers are returned.
			if (arrayList.isEmpty())
			{
				throw new ProviderCreationFailedException(jtapiCredential, hashMap);
			}
			return arrayList;
		}

		// Token: 0x06000011 RID: 17 RVA: 0x000023C4 File Offset: 0x000023C4
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			26,
			134,
			110,
			104,
			178,
			105
		})]
		public void disconnect(Provider key)
		{
			ArrayList arrayList = new ArrayList();
			// Collection.remove on values() removes a single entry mapped to this provider, even
			// if the provider is cached under more than one key.
			if (this.providers.containsValue(key))
			{
				arrayList.add(key);
				this.providers.values().remove(key);
			}
			// The worker is started even when the provider was not cached. In that case it
			// receives an empty list.
			this.disconnectProvidersAsync(arrayList);
		}

		// Token: 0x06000012 RID: 18 RVA: 0x000024B0 File Offset: 0x000024B0
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			12,
			102,
			103,
			117,
			110,
			115,
			105,
			237,
			60,
			232,
			72,
			105
		})]
		public void disconnect(JTAPICredential jtapiCredential)
		{
			ArrayList arrayList = new ArrayList();
			List providerKeys = jtapiCredential.toProviderKeys();
			Iterator iterator = providerKeys.iterator();
			while (iterator.hasNext())
			{
				string text = (string)iterator.next();
				// Keys with no cached provider are skipped, so only providers this class created
				// are disconnected.
				if (this.providers.containsKey(text))
				{
					Provider value = (Provider)this.providers.get(text);
					arrayList.add(value);
					this.providers.remove(text);
				}
			}

			this.disconnectProvidersAsync(arrayList);
		}

		// Token: 0x06000013 RID: 19 RVA: 0x000025D4 File Offset: 0x000025D4
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			37,
			102,
			127,
			0,
			114,
			104,
			237,
			61,
			232,
			70,
			105
		})]
		public void disconnectAll()
		{
			ArrayList arrayList = new ArrayList();
			// ConcurrentHashMap iterators are weakly consistent, so removing entries while
			// iterating over keySet does not throw ConcurrentModificationException.
			Iterator iterator = this.providers.keySet().iterator();
			while (iterator.hasNext())
			{
				string text = (string)iterator.next();
				Provider value = (Provider)this.providers.get(text);
				arrayList.add(value);
				this.providers.remove(text);
			}

			this.disconnectProvidersAsync(arrayList);
		}

		// Token: 0x06000014 RID: 20 RVA: 0x000026DC File Offset: 0x000026DC
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			153,
			232,
			74,
			235,
			54
		})]
		internal JTAPIProviders()
		{
			this.providers = new ConcurrentHashMap();
		}

		// Token: 0x06000015 RID: 21 RVA: 0x000026F8 File Offset: 0x000026F8
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Ljavax/telephony/Provider;>;)V")]
		[LineNumberTable(new byte[]
		{
			50,
			134,
			103,
			103,
			100,
			102,
			35,
			130
		})]
		private void disconnectProvidersAsync(List providers)
		{
			// Each call creates a new executor. Calling shutdown in finally lets the submitted
			// worker run to completion while refusing new tasks, so the thread ends once the
			// worker finishes. The caller returns without waiting for it.
			ExecutorService executorService = Executors.newSingleThreadExecutor();
			try
			{
				DisconnectProvidersWorker command = new DisconnectProvidersWorker(providers);
				executorService.execute(command);
			}
			finally
			{
				executorService.shutdown();
			}
		}

		// Token: 0x04000015 RID: 21
		private static JTAPIProviders _instance = null;

		// Token: 0x0400001A RID: 26
		[Signature("Ljava/util/Map<Ljava/lang/String;Ljavax/telephony/Provider;>;")]
		private Map providers;
	}
}
