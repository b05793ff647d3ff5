/*
 * Keeps one process-wide registry of JTAPISentinel objects keyed by each credential's sentinel
 * key. Callers get the shared instance from getInstance, then add, look up or remove sentinels by
 * credential, and two credentials with the same key share one entry. Removing one entry releases
 * its sentinel before dropping it, whereas clearing everything does not release anything.
 */
using System;
using System.Security;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using cli = System;
using IKVM.Attributes;
using IKVM.Runtime;
using com.calranex.jtapi.extensions;
using java.io;
using java.lang;
using java.util;
using javax.telephony;
using javax.telephony.events;
using javax.telephony.media;
using javax.telephony.media.events;
using javax.telephony.mobile;
using javax.telephony.privatedata;

namespace com.sysavia.jtapi.phonepush
{
	public class JTAPISentinels : java.lang.Object
	{
		
		[LineNumberTable(new byte[]
		{
			159, 157, 104, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private JTAPISentinels()
		{
			this.sentinels = new HashMap();
		}
		
		/// <summary>
		/// Lazy creation, synchronized so that threads calling this at the same time share one registry.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 150, 103, 138
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static JTAPISentinels getInstance()
		{
			if (JTAPISentinels._instance == null)
			{
				JTAPISentinels._instance = new JTAPISentinels();
			}
			return JTAPISentinels._instance;
		}
		
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[LineNumberTable(new byte[]
		{
			159, 162, 103, 110,
			103, 142
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void AddSentinel(JTAPICredential cred)
		{
			// Adding a credential whose key is already present does nothing, so the first sentinel
			// built for a key is kept and no second one is created.
			string key = cred.toSentinelKey();
			if (!this.sentinels.containsKey(key))
			{
				JTAPISentinel value = new JTAPISentinel(cred);
				this.sentinels.put(key, value);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			159, 170, 103, 110,
			146, 123, 227, 70,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void RemoveSentinel(JTAPICredential cred)
		{
			string key = cred.toSentinelKey();
			if (this.sentinels.containsKey(key))
			{
				JTAPISentinel jtapisentinel = (JTAPISentinel)this.sentinels.get(key);
				try
				{
					// A NullPointerException from release is swallowed so the entry is still
					// removed; any other failure propagates and leaves the entry in the map.
					jtapisentinel.release();
				}
				catch (System.Exception ex)
				{
					NullPointerException ex2 = ByteCodeHelper.MapException<NullPointerException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
					if (ex2 == null)
					{
						throw;
					}
				}
				this.sentinels.remove(key);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			159, 186, 109
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void RemoveAll()
		{
			// Entries are dropped without release being called on them, unlike RemoveSentinel.
			this.sentinels.clear();
		}
		
		[LineNumberTable(new byte[]
		{
			159, 190, 103, 110,
			146
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual JTAPISentinel GetSentinel(JTAPICredential cred)
		{
			string key = cred.toSentinelKey();
			if (this.sentinels.containsKey(key))
			{
				return (JTAPISentinel)this.sentinels.get(key);
			}
			// Null means no sentinel is registered under this credential's key.
			return null;
		}
		
		[Signature("Ljava/util/Map<Ljava/lang/String;Lcom/sysavia/jtapi/phonepush/JTAPISentinel;>;")]
		private Map sentinels;
		
		private static JTAPISentinels _instance = null;
	}
}
