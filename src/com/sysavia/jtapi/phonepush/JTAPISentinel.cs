/*
 * Tracks the call state of one Calranex terminal and can start one monitoring session on its
 * active call. The constructor resolves the terminal with the inherited getTerminal and registers
 * itself as its call observer. callChangedEvent then keeps two address lists up to date under the
 * ringInAddresses lock: lines that are ringing and lines with a live connection. getRingingLines
 * reads that lock-protected state. isTerminalConnectionActive and getActiveConnectionAddress ask
 * the terminal directly. monitorCall starts a JTAPIMonitorCallWorker on the active connection,
 * endMonitorCall stops it, and release detaches the observer.
 */
using com.calranex.cti.util;
using com.calranex.jtapi.extensions;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.reflect;
using java.util;
using javax.telephony;
using javax.telephony.events;

namespace com.sysavia.jtapi.phonepush
{
    
    
    /// <summary>
    /// Observes one Calranex terminal for call and address events, tracking which addresses are
    /// ringing and which have connections, and can start a single silent-monitor or whisper session
    /// on the active call through a JTAPIMonitorCallWorker.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "javax.telephony.CallObserver",
        "javax.telephony.AddressObserver"})]
    public class JTAPISentinel : global::com.sysavia.jtapi.phonepush.JTAPIWorker, global::javax.telephony.CallObserver, global::javax.telephony.AddressObserver
    {
        
        // Wait limit handed unchanged to every JTAPIMonitorCallWorker this sentinel creates.
        private int addrWaitTimeOut;
        
        // Credential the terminal was resolved with. monitorCall copies it to look up the
        // monitoring phone, so it must be set before a session is requested.
        private global::com.sysavia.jtapi.phonepush.JTAPICredential myCred;
        
        // Observed terminal, set once in the constructor. release and the active-connection lookup
        // both go through it.
        private global::com.calranex.jtapi.extensions.CalranexTerminal terminal;
        
        // Condition that addressChangedEvent signals when a Calranex in-service event arrives.
        // While it is null, those events are only printed.
        private global::com.calranex.cti.util.Condition addressInService;
        
        // Addresses with a ringing terminal connection, in arrival order, possibly repeated. Its
        // monitor also guards connectedAddresses, so the two lists change together.
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljavax/telephony/Address;>;")]
        private global::java.util.List ringInAddresses;
        
        // Addresses whose connection was created and has not yet disconnected. It is changed only
        // inside callChangedEvent, while the ringInAddresses lock is held.
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljavax/telephony/Address;>;")]
        private global::java.util.List connectedAddresses;
        
        // Current monitor session, or null when there is none. It is read and written only in
        // monitorCall and endMonitorCall, which both synchronize on this instance.
        private global::com.sysavia.jtapi.phonepush.JTAPIMonitorCallWorker worker;
        
        // Only a call observer is attached here, not an address observer. Terminal lookup failures
        // and timeout reads surface as the declared exception, and no observer is left registered
        // when they do.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.lang.Exception"})]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159,
            156,
            232,
            160,
            234,
            107,
            103,
            103,
            103,
            107,
            235,
            159,
            18,
            103,
            109,
            140,
            110})]
        public JTAPISentinel(global::com.sysavia.jtapi.phonepush.JTAPICredential cred) : 
                base()
        {
            // Default wait of 10000 ms, replaced straight away by the credential's own timeout.
            addrWaitTimeOut = 10000;
            myCred = null;
            terminal = null;
            addressInService = null;
            ringInAddresses = new global::java.util.ArrayList();
            connectedAddresses = new global::java.util.ArrayList();
            myCred = cred;
            // The terminal must be resolved before the observer is attached, because
            // addCallObserver below dereferences it. A failure in getTerminal propagates out of
            // the constructor as the declared exception.
            terminal = getTerminal(cred);
            {
                addrWaitTimeOut = cred.getTimeout();
            }
            // Adding the observer is the last step, so events cannot arrive before both address
            // lists exist.
            terminal.addCallObserver(this);
        }
        
        // Removes the call observer before handing the terminal to the inherited release overload,
        // so no more callbacks reach this object. A running monitor session is not touched by this
        // method.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159,
            165,
            108,
            110})]
        public virtual void release()
        {
            terminal.removeCallObserver(this);
            // The cast selects the release(Terminal) overload rather than calling this
            // parameterless method again.
            release(((global::javax.telephony.Terminal)(terminal)));
        }
        
        // Scans the terminal's connections in array order and returns the first one whose state is
        // ACTIVE. For example, states [RINGING, ACTIVE, HELD] yield the second entry. It returns
        // null when the array is null, is empty, or holds no ACTIVE entry.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159,
            188,
            108,
            99,
            101,
            110,
            107,
            3,
            232,
            69,
            130,
            162})]
        private global::javax.telephony.TerminalConnection getActiveTerminalConnection()
        {
            global::javax.telephony.TerminalConnection[] termConns = terminal.getTerminalConnections();
            // JTAPI reports "no terminal connections" as null rather than as an empty array, so
            // both cases are handled.
            if (termConns != null)
            {
                if ((termConns.Length > 0))
                {
                    {
                        global::javax.telephony.TerminalConnection[] arr_1 = termConns;
                        int len_1 = arr_1.Length;
                        int i_1 = 0;
                        for (; (i_1 < len_1); i_1 = (i_1 + 1))
                        {
                            global::javax.telephony.TerminalConnection termConn = ((global::javax.telephony.TerminalConnection)(arr_1[i_1]));
                            {
                                // Only ACTIVE counts. A held or ringing connection is skipped even
                                // when it is the only one.
                                if ((termConn.getState() == global::javax.telephony.TerminalConnection.__Fields.ACTIVE))
                                {
                                    return termConn;
                                }
                            }
                        }
                    }
                    // Reached when every connection was checked and none was ACTIVE.
                    return null;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        
        // Creates a call on the observed terminal's provider, resolves the monitoring terminal by
        // phone name, maps monitorExt to an address, and starts a worker. Because the method is
        // synchronized on the instance, two callers cannot both see worker as null, and
        // endMonitorCall cannot interleave. monitorMode and toneDirection are passed to the worker
        // without checks.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.lang.Exception"})]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            74,
            103,
            103,
            236,
            70,
            108,
            103,
            105,
            100,
            223,
            6,
            201,
            136,
            102,
            48,
            133,
            107,
            100,
            103,
            35,
            130,
            98,
            144})]
        private void monitorCall(global::javax.telephony.TerminalConnection monitorPhone, string monitorPhoneName, string monitorExt, int monitorMode, int toneDirection)
        {
            global::javax.telephony.Terminal term = monitorPhone.getTerminal();
            // The same provider creates the call and resolves monitorExt, so the call and the
            // target address belong to the observed terminal's provider.
            global::javax.telephony.Provider provider = term.getProvider();
            // The call object is created on the provider of the observed terminal before the
            // monitoring terminal is checked. If the check below throws, this call is left unused.
            global::com.calranex.jtapi.extensions.CalranexCall call = ((global::com.calranex.jtapi.extensions.CalranexCall)(provider.createCall()));
            // The copy keeps the sentinel's own credential unchanged, so only the monitoring phone
            // name differs when the second terminal is looked up.
            global::com.sysavia.jtapi.phonepush.JTAPICredential tempCred = new global::com.sysavia.jtapi.phonepush.JTAPICredential(myCred);
            tempCred.setPhoneName(monitorPhoneName);
            global::com.calranex.jtapi.extensions.CalranexTerminal targetTerm = getTerminal(tempCred);
            // A null lookup becomes an exception that names the connection string. This happens
            // before the address is resolved and before the session check.
            if (targetTerm == null)
            {
                string msg = new global::java.lang.StringBuilder("Unable to get monitor terminal from: ").append(tempCred.toConnectionString()).toString();
                throw new global::java.lang.Exception(msg);
            }
            // JTAPI's getAddress throws InvalidArgumentException for an unknown address, and that
            // exception propagates to the caller unchanged.
            global::javax.telephony.Address targetAddr = provider.getAddress(monitorExt);
            // The worker field guards against a second session: it stays set from a session that
            // started until endMonitorCall ends it.
            if (worker == null)
            {
                try
                {
                    // The address wait timeout from the credential, or 10000 ms if the
                    // constructor's read is skipped, is passed on as the worker's wait limit.
                    worker = new global::com.sysavia.jtapi.phonepush.JTAPIMonitorCallWorker(call, targetTerm, targetAddr, monitorPhone, monitorMode, toneDirection, addrWaitTimeOut);
                    // The field is assigned before monitorCall runs, so a failure here is caught
                    // with the worker already set. The catch can then clear it.
                    worker.monitorCall();
                }
                catch (global::System.Exception)
                {
                    // A session that did not start leaves no worker, so endMonitorCall reports
                    // that no monitor is running.
                    worker = null;
                    // Rethrows the original exception, stack trace included, after the field has
                    // been reset.
                    throw;
                }
            }
            else
            {
                // By the time this refusal happens, the new call has already been created and the
                // monitoring terminal looked up.
                string msg = "A monitoring session is already being created on this terminal.";
                throw new global::java.lang.Exception(msg);
            }
        }
        
        // Returns the names of the ringing addresses, with duplicates kept. For example, two
        // ringing events on 2001 followed by one TermConnActiveEv on 2001 yield ["2001"], because
        // each remove drops only one entry.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159,
            170,
            102,
            122,
            45,
            168})]
        public virtual global::java.util.List getRingingLines()
        {
            global::java.util.ArrayList addrs = new global::java.util.ArrayList();
            // Uses the same monitor as callChangedEvent, so this iteration never overlaps a
            // modification of the list.
            lock (ringInAddresses)
            {
            global::java.util.Iterator it = ringInAddresses.iterator();
            while (it.hasNext())
            {
                global::javax.telephony.Address addr = ((global::javax.telephony.Address)(it.next()));
                {
                    addrs.add(addr.getName());
                }
            }
            }
            // A new list is returned, so callers can change it without affecting the tracked
            // state.
            return addrs;
        }
        
        // Checks the terminal's live connection states rather than the event-built lists. The
        // answer reflects the moment of the call.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            14,
            103})]
        public virtual bool isTerminalConnectionActive()
        {
            global::javax.telephony.TerminalConnection termConn = getActiveTerminalConnection();
            if (termConn != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        // Returns the address name of the first ACTIVE terminal connection. When there is none it
        // returns an empty string, never null, so callers test for emptiness.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            19,
            103,
            99,
            147})]
        public virtual string getActiveConnectionAddress()
        {
            global::javax.telephony.TerminalConnection termConn = getActiveTerminalConnection();
            if (termConn != null)
            {
                return termConn.getConnection().getAddress().getName();
            }
            else
            {
                return "";
            }
        }
        
        // Public entry point that needs an ACTIVE terminal connection on the observed terminal.
        // This method is not synchronized, so the connection is chosen before the instance lock is
        // taken and may change state before the worker starts.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.lang.Exception"})]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            33,
            135,
            99,
            240,
            89,
            110})]
        public virtual void monitorCall(string monitorPhoneName, string monitorExt, int monitorMode, int toneDirection)
        {
            global::javax.telephony.TerminalConnection current = getActiveTerminalConnection();
            if (current == null)
            {
                string msg = "No active terminal connection to monitor.";
                throw new global::java.lang.Exception(msg);
            }
            // Hands off to the synchronized overload, which holds the instance lock for the rest
            // of the setup.
            monitorCall(current, monitorPhoneName, monitorExt, monitorMode, toneDirection);
        }
        
        // Synchronized on the same instance as monitorCall. It stops the worker and clears the
        // field so that a new session can start. If worker.endMonitorCall throws, the field stays
        // set, and later monitorCall requests are refused until this method succeeds.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.lang.Exception"})]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            108,
            104,
            107,
            98,
            144})]
        public virtual void endMonitorCall()
        {
            if (worker != null)
            {
                worker.endMonitorCall();
                worker = null;
            }
            else
            {
                string msg = "Call monitor is not running.";
                throw new global::java.lang.Exception(msg);
            }
        }
        
        // Processes each batch in order under the ringInAddresses lock. Events in the same batch
        // therefore apply in sequence: a batch [ringing on 2001, active on 2001] adds 2001 and
        // then removes it, leaving the ringing list empty. The type checks are separate if
        // statements rather than an else-if chain.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            117,
            240,
            76,
            104,
            136,
            105,
            110,
            110,
            191,
            11,
            104,
            143,
            104,
            110,
            110,
            191,
            11,
            104,
            175,
            104,
            143,
            104,
            110,
            100,
            110,
            206,
            104,
            143,
            104,
            110,
            110,
            174,
            104,
            143,
            104,
            110,
            100,
            110,
            238,
            3,
            235,
            160,
            65})]
        public virtual void callChangedEvent(global::javax.telephony.events.CallEv[] eventList)
        {
            lock (ringInAddresses)
            {
                global::javax.telephony.events.CallEv[] arr_4 = eventList;
                int len_4 = arr_4.Length;
                int i_4 = 0;
                for (; (i_4 < len_4); i_4 = (i_4 + 1))
                {
                    global::javax.telephony.events.CallEv evt = ((global::javax.telephony.events.CallEv)(arr_4[i_4]));
                    // A ringing event marks the line as ringing in. The address comes from the
                    // connection that owns this terminal connection.
                    if ((evt is global::javax.telephony.events.TermConnRingingEv))
                    {
                        global::javax.telephony.events.TermConnRingingEv ringing = ((global::javax.telephony.events.TermConnRingingEv)(evt));
                        global::javax.telephony.TerminalConnection termConn = ringing.getTerminalConnection();
                        global::javax.telephony.Address addr = termConn.getConnection().getAddress();
                        // Every ringing event appends an entry, even when the address is already
                        // listed. Each remove below drops only one occurrence, so repeated rings
                        // can leave stale entries behind.
                        ringInAddresses.add(addr);
                        global::java.lang.System.@out.println(new global::java.lang.StringBuilder("Phone ringing on (").append(addr).append(").").toString());
                    }
                    // Despite the "Ringing out" message, this branch runs for every created
                    // connection, inbound or outbound.
                    if ((evt is global::javax.telephony.events.ConnCreatedEv))
                    {
                        global::java.lang.System.@out.println("Connection created.");
                        global::javax.telephony.events.ConnCreatedEv connCrea = ((global::javax.telephony.events.ConnCreatedEv)(evt));
                        global::javax.telephony.Address addr = connCrea.getConnection().getAddress();
                        // An address is added to connectedAddresses for every connection created,
                        // whatever the direction of the call. It is removed only when that
                        // connection disconnects.
                        connectedAddresses.add(addr);
                        global::java.lang.System.@out.println(new global::java.lang.StringBuilder("Ringing out on (").append(addr).append(").").toString());
                    }
                    // A connection reaching the connected state is only logged. The lists are left
                    // unchanged.
                    if ((evt is global::javax.telephony.events.ConnConnectedEv))
                    {
                        global::java.lang.System.@out.println("Connected.");
                    }
                    if ((evt is global::javax.telephony.events.TermConnActiveEv))
                    {
                        global::java.lang.System.@out.println("Connection active.");
                        global::javax.telephony.events.TermConnActiveEv active = ((global::javax.telephony.events.TermConnActiveEv)(evt));
                        global::javax.telephony.TerminalConnection termConn = active.getTerminalConnection();
                        // A null terminal connection is skipped. Otherwise it is cast to the Calranex
                        // type, and a non-Calranex connection would throw here.
                        if (termConn != null)
                        {
                            global::com.calranex.jtapi.extensions.CalranexTerminalConnection temp = ((global::com.calranex.jtapi.extensions.CalranexTerminalConnection)(termConn));
                            global::javax.telephony.Address addr = temp.getConnection().getAddress();
                            // Once the call is answered the line is no longer ringing, but it
                            // stays in connectedAddresses until it disconnects.
                            ringInAddresses.remove(addr);
                        }
                    }
                    if ((evt is global::javax.telephony.events.ConnDisconnectedEv))
                    {
                        global::java.lang.System.@out.println("Disconnected.");
                        global::javax.telephony.events.ConnDisconnectedEv connDiscon = ((global::javax.telephony.events.ConnDisconnectedEv)(evt));
                        global::javax.telephony.Address addr = connDiscon.getConnection().getAddress();
                        // A disconnect clears the address from both lists, one occurrence each.
                        ringInAddresses.remove(addr);
                        connectedAddresses.remove(addr);
                    }
                    if ((evt is global::javax.telephony.events.TermConnDroppedEv))
                    {
                        global::java.lang.System.@out.println("Terminal dropped.");
                        global::javax.telephony.events.TermConnDroppedEv termDrop = ((global::javax.telephony.events.TermConnDroppedEv)(evt));
                        // The cast comes before the null check, and casting a null reference
                        // succeeds, so a null terminal connection reaches the check.
                        global::com.calranex.jtapi.extensions.CalranexTerminalConnection termConn = ((global::com.calranex.jtapi.extensions.CalranexTerminalConnection)(termDrop.getTerminalConnection()));
                        if (termConn != null)
                        {
                            global::javax.telephony.Address addr = termConn.getConnection().getAddress();
                            // A dropped terminal connection only clears the ringing entry. The
                            // connected entry waits for ConnDisconnectedEv.
                            ringInAddresses.remove(addr);
                        }
                    }
                }
            }
        }
        
        // Ignores a null batch and prints every event. Only a Calranex in-service event, with the
        // condition field set, signals the condition. This method takes no lock and does not touch
        // either address list.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160,
            122,
            99,
            109,
            107,
            104,
            104,
            235,
            60,
            232,
            73})]
        public virtual void addressChangedEvent(global::javax.telephony.events.AddrEv[] eventList)
        {
            if (eventList != null)
            {
                {
                    global::javax.telephony.events.AddrEv[] arr_5 = eventList;
                    int len_5 = arr_5.Length;
                    int i_5 = 0;
                    for (; (i_5 < len_5); i_5 = (i_5 + 1))
                    {
                        global::javax.telephony.events.AddrEv e = ((global::javax.telephony.events.AddrEv)(arr_5[i_5]));
                        global::java.lang.System.@out.println(e);
                        if ((((e is global::com.calranex.jtapi.extensions.CalranexAddrInServiceEv)) && ((addressInService != null))))
                        {
                            addressInService.set();
                        }
                    }
                }
            }
        }
    }
}
