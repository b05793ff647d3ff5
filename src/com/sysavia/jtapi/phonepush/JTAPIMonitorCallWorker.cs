using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.calranex.cti.util;
using com.calranex.jtapi.extensions;
using javax.telephony;
using javax.telephony.events;

namespace com.sysavia.jtapi.phonepush
{
	/// <summary>
	/// Runs one silent-monitor or whisper session: it waits for the supervisor's address to come
	/// into service, then asks, through the call it is given, for the session on the observed phone's
	/// active terminal connection; endMonitorCall ends it.
	/// </summary>
	[Implements(new string[]
	{
		"javax.telephony.AddressObserver"
	})]
	public class JTAPIMonitorCallWorker : java.lang.Object, AddressObserver
	{
		private CalranexCall call;

		private CalranexTerminal targetTerm;

		private Address targetAddr;

		private TerminalConnection monitorPhone;

		private int monitorMode;

		private int toneDirection;

		private int addrWaitTimeOut;

		private Condition addressInService;

		private Connection monitorConnection;

		public JTAPIMonitorCallWorker(CalranexCall call, CalranexTerminal targetTerm, Address targetAddr, TerminalConnection monitorPhone, int monitorMode, int toneDirection, int addrWaitTimeOut)
		{
			this.call = call;
			this.targetTerm = targetTerm;
			this.targetAddr = targetAddr;
			this.monitorPhone = monitorPhone;
			this.monitorMode = monitorMode;
			this.toneDirection = toneDirection;
			this.addrWaitTimeOut = addrWaitTimeOut;
		}

		/// <summary>
		/// Waits up to the timeout (ms) for the supervisor's address, else throws
		/// AddressTimedOutException; then starts the session and returns once it is up.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void monitorCall()
		{
			addressInService = new Condition();
			targetAddr.addObserver(this);
			try
			{
				if (((CalranexAddress)targetAddr).getState() != CalranexAddress.__Fields.IN_SERVICE && !addressInService.waitTrue(addrWaitTimeOut))
				{
					throw new AddressTimedOutException(targetAddr, addrWaitTimeOut);
				}
				monitorConnection = call.startMonitor(targetTerm, targetAddr, monitorPhone, monitorMode, toneDirection);
			}
			catch (global::System.Exception)
			{
				targetAddr.removeObserver(this);
				throw;
			}
		}

		/// <summary>Ends the session: the supervisor's monitoring connection is dropped.</summary>
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void endMonitorCall()
		{
			try
			{
				monitorConnection.disconnect();
			}
			finally
			{
				targetAddr.removeObserver(this);
			}
		}

		public virtual void addressChangedEvent(AddrEv[] eventList)
		{
			for (int i = 0; i < eventList.Length; i++)
			{
				if (eventList[i] is CalranexAddrInServiceEv)
				{
					addressInService.set();
				}
			}
		}
	}
}
