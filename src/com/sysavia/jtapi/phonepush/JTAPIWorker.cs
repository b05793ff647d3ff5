/*
 * Acquires JTAPI providers and a named terminal for a credential and waits until each reports in
 * service, acting as its own provider and terminal observer. getTerminal first calls getProviders,
 * and the event callbacks set the Condition fields these waits block on. Both acquisition methods
 * are synchronized on the instance, so the Condition fields are only replaced by one acquisition
 * at a time. Observers left on the chosen terminal and provider are removed through release.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Runtime.CompilerServices;
using cli = System;
using IKVM.Attributes;
using IKVM.Runtime;
using com.calranex.cti.util;
using com.calranex.jtapi.extensions;
using java.lang;
using java.util;
using Iterator = java.util.Iterator;
using javax.telephony;
using javax.telephony.events;

namespace com.sysavia.jtapi.phonepush
{
	[Implements(new string[]
	{
		"javax.telephony.ProviderObserver",
		"javax.telephony.TerminalObserver"
	})]
	public abstract class JTAPIWorker : java.lang.Object, ProviderObserver, TerminalObserver
	{
		
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[Signature("(Lcom/sysavia/jtapi/phonepush/JTAPICredential;)Ljava/util/List<Lcom/calranex/jtapi/extensions/CalranexProvider;>;")]
		[LineNumberTable(new byte[]
		{
			159, 169, 108, 102,
			120, 107, 231, 70,
			104, 122, 109, 130,
			107, 231, 50, 235,
			82, 136, 204
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		protected internal virtual List getProviders(JTAPICredential cred)
		{
			List providers = JTAPIProviders.getInstance().getProviders(cred);
			ArrayList arrayList = new ArrayList();
			Iterator iterator = providers.iterator();
			while (iterator.hasNext())
			{
				Provider provider = (Provider)iterator.next();
				// A fresh unset Condition per provider; the observer is attached before the state
				// is read, so an in-service event arriving after the read still sets it.
				this.providerInService = new Condition();
				provider.addObserver(this);
				int state = provider.getState();
				// A provider already in service skips the wait; otherwise waitTrue blocks up to
				// the credential timeout and only a true result keeps the provider.
				if (state == Provider.__Fields.IN_SERVICE || this.providerInService.waitTrue(cred.getTimeout()))
				{
					arrayList.add((CalranexProvider)provider);
				}
				else
				{
					// Providers that time out are disconnected and no longer observed.
					JTAPIProviders.getInstance().disconnect(provider);
					provider.removeObserver(this);
				}
			}
			if (arrayList.isEmpty())
			{
				// Reached only when no provider got into service, which includes an empty provider
				// list.
				throw new ProviderServiceTimedOutException(cred);
			}
			return arrayList;
		}
		
		[LineNumberTable(new byte[]
		{
			159, 154, 232, 160,
			145, 107, 235, 159,
			110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JTAPIWorker()
		{
			this.providerInService = new Condition();
			this.terminalInService = new Condition();
		}
		
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[LineNumberTable(new byte[]
		{
			7, 104, 103, 162,
			98, 219, 127, 9,
			131, 110, 140, 126,
			99, 226, 69, 97,
			162, 99, 99, 226,
			41, 236, 93, 120,
			101, 8, 233, 70,
			99, 107, 103, 104,
			121, 130, 174
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		protected internal virtual CalranexTerminal getTerminal(JTAPICredential cred)
		{
			List providers = this.getProviders(cred);
			string phoneName = cred.getPhoneName();
			CalranexTerminal calranexTerminal = null;
			CalranexProvider calranexProvider = null;
			Iterator iterator = providers.iterator();
			while (iterator.hasNext())
			{
				CalranexProvider calranexProvider2 = (CalranexProvider)iterator.next();
				bool terminalUnknown = false;
				try
				{
					try
					{
						calranexTerminal = (CalranexTerminal)calranexProvider2.getTerminal(phoneName);
					}
					catch (InvalidArgumentException)
					{
						// InvalidArgumentException means the provider does not know the phone
						// name; any other Java exception skips to the next provider, and non-Java
						// exceptions propagate.
						terminalUnknown = true;
					}
				}
				catch (System.Exception ex)
				{
					java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.NoRemapping);
					if (ex2 == null)
					{
						throw;
					}
					continue;
				}
				if (terminalUnknown)
				{
					CalranexProviderCapabilities calranexProviderCapabilities = (CalranexProviderCapabilities)calranexProvider2.getCapabilities();
					// Only providers able to observe any terminal are asked to create it; a failed
					// creation is swallowed and the loop moves on.
					if (calranexTerminal == null && calranexProviderCapabilities.canObserveAnyTerminal())
					{
						try
						{
							calranexTerminal = calranexProvider2.createTerminal(phoneName);
						}
						catch (System.Exception ex3)
						{
							java.lang.Exception ex4 = ByteCodeHelper.MapException<java.lang.Exception>(ex3, ByteCodeHelper.MapFlags.NoRemapping);
							if (ex4 == null)
							{
								throw;
							}
						}
					}
				}
				if (calranexTerminal != null)
				{
					// The first provider that yields a terminal wins and the search stops.
					calranexProvider = calranexProvider2;
					break;
				}
			}
			iterator = providers.iterator();
			while (iterator.hasNext())
			{
				CalranexProvider calranexProvider2 = (CalranexProvider)iterator.next();
				// Every provider except the winner stops being observed; when no terminal was
				// found, that means all of them.
				if (calranexProvider2 != calranexProvider)
				{
					calranexProvider2.removeObserver(this);
				}
			}
			if (calranexTerminal != null)
			{
				this.terminalInService = new Condition();
				calranexTerminal.addObserver(this);
				int state = calranexTerminal.getState();
				// Same pattern as the provider wait: observe first, read the state, then wait up
				// to the timeout unless already in service.
				if (state == CalranexTerminal.__Fields.IN_SERVICE || this.terminalInService.waitTrue(cred.getTimeout()))
				{
					return calranexTerminal;
				}
				// On timeout the terminal and its provider are released, and the exception carries
				// the state read before the wait.
				this.release(calranexTerminal);
				throw new TerminalServiceTimedOutException(cred, state);
			}
			throw new TerminalNotFoundException(cred);
		}
		
		[LineNumberTable(new byte[]
		{
			64, 124, 98, 225,
			71, 103, 99, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void release(Terminal terminal)
		{
			try
			{
				// A Java exception while detaching from the terminal is ignored so the provider is
				// still detached.
				terminal.removeObserver(this);
			}
			catch (System.Exception ex)
			{
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				if (ex2 == null)
				{
					throw;
				}
			}
			Provider provider = terminal.getProvider();
			if (provider != null)
			{
				provider.removeObserver(this);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			80, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void release(Provider provider)
		{
			provider.removeObserver(this);
		}
		
		[LineNumberTable(new byte[]
		{
			85, 99, 100, 106,
			11, 233, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void providerChangedEvent(ProvEv[] eventList)
		{
			if (eventList != null)
			{
				for (int i = 0; i < eventList.Length; i++)
				{
					// Any in-service event in the batch sets the current provider condition; a
					// null list is ignored.
					if (eventList[i] is ProvInServiceEv)
					{
						this.providerInService.set();
					}
				}
			}
		}
		
		[LineNumberTable(new byte[]
		{
			97, 99, 100, 100,
			104, 235, 61, 233,
			71
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void terminalChangedEvent(TermEv[] eventList)
		{
			if (eventList != null)
			{
				TermEv[] array = eventList;
				for (int i = 0; i < array.Length; i++)
				{
					TermEv termEv = array[i];
					if (termEv is CalranexTermInServiceEv)
					{
						this.terminalInService.set();
					}
				}
			}
		}
		
		private Condition providerInService;
		
		private Condition terminalInService;
	}
}
