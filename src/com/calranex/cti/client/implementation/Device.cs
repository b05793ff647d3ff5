/*
 * Models one device seen through a provider: its settings, its table of lines, and whether it is
 * open on the server. Both constructors copy identity from the provider and start the device with
 * an empty line table, the shared invalid handle and a private lock object; the full constructor
 * also stores settings and builds the first line table from a LineInfo array. Open and Close send
 * requests through the provider, wait for the matching response, and then switch the handle, the
 * opened flag and the provider's device map together, with closed() undoing them. ReOpen depends
 * on the observer and softkey id saved by Open, and it acts only while disableReOpen has not
 * cleared the reopen flag. handleEvent passes the in-service event on, and the fire methods notify
 * the observer that Open or setObserver stored.
 */
using System;
using System.Runtime.CompilerServices;
using java.util;
using IKVM.Attributes;


namespace com.calranex.cti.client.implementation
{
    /// <summary>
    /// The Implements attribute records the Java interface name so Java-side code sees this type as
    /// implementing ICCNDevice.
    /// </summary>
    [Implements(new string[] {"com.calranex.cti.client.ICCNDevice"})]
    public sealed class Device : java.lang.Object, ICCNDevice
    {
        // Fields tagged Private and Final keep Java final meaning: they are meant to be set once,
        // in a constructor, and never reassigned after.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private Provider provider;
        // name is the device's only identity in the open request, and toString returns it as well.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string name;
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int type;
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private bool allowsRegistration;
        // Locale and encoding are not final, unlike name and type, so they may change after
        // construction.
        private int locale;
        // encoding and locale are set only by the full constructor, so a device built with the
        // short constructor reports 0 for both.
        private int encoding;
        // altScript is null for a device built with the short constructor.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string altScript;
        private bool visitingDevice;
        // The lines table is final as a reference only; its contents can still change.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private Hashtable lines;
        // The observer is set by Open or setObserver and may be null. Each fire method that
        // notifies checks it first, so events before either call are dropped without error.
        private ICCNDeviceEvents observer;
        // INVALID_HANDLE is shared by every Device and is set once in the static constructor,
        // before any instance or static member is used.
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static DeviceHandle INVALID_HANDLE;
        // The handle field can be reassigned, unlike the shared INVALID_HANDLE instance.
        private DeviceHandle handle;
        // registered changes only through setIsRegistered, not through RegisterDevice.
        private bool registered;
        // opened is true from a successful Open until closed() runs. Open uses it to skip a second
        // request, and Close uses it to avoid sending a close for the invalid handle.
        private bool opened;
        // These two flags are separate, so an open device and a registered device can be tracked
        // apart after failover.
        private bool needsReopeningAfterFailover;
        private bool needsReRegisteringAfterFailover;
        private string rtpDestAddress;
        private int rtpDestPort;
        private CCNMediaCapability[] capabilities;
        private int registrationType;
        private int failureCloseDelaySeconds;
        // Saved by Open so that ReOpen can send the same softkey application id again.
        private int softkeyApplicationId;
        private int[] algorithmIDs;
        private int ctiControl;
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int protocol;
        // Copied once from the provider in the base constructor, so a later change to the
        // provider's ID is not seen here.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string providerID;
        private bool dndStatus;
        private int dndOption;
        private int roleOverMode;
        // Separate IPv4 and IPv6 destination fields let one device carry both address families at
        // once.
        private string rtpDestAddress_v6;
        private int ipAddressingMode;
        private int activeAddressingMode;
        // Bitmask. canOpen tests only its ROLL_OVER_MODE bit.
        private int supportsFeature;
        // When true, canOpen returns false whatever the other values are.
        private bool restricted;
        private bool createdDynamically;
        private java.net.InetAddress IPV4Address;
        private int registeredIPAddressingMode;
        private java.net.InetAddress IPV6Address;
        private int deviceUserPolicy;
        private int deviceAppPolicy;
        // deviceLock is final, so every caller of getDeviceLock that synchronizes on it uses the
        // same object for the life of the device.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private object deviceLock;
        private bool builtInBridgeEnabled;
        // Bitmask. setIsControlled flips only the CONTROLLED bit, while setDeviceControlFlag
        // replaces every bit at once.
        private int deviceControlFlag;
        // The latest line description array, read by createLines and refreshLines. Both loops
        // treat null as an empty array.
        private com.calranex.cti.protocol.LineInfo[] lineInfo;
        private bool moreLines;
        private com.calranex.cti.util.VectorLight currentLines;
        
        // Runs no code, so calling it more than once has no effect.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static void InitializeStatics()
        {
        }
        
        // The Throws attribute declares CCNException as a checked exception, so Java callers must
        // catch or declare it when constructing a device.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {159, 100, 70, 232, 9, 135, 235, 70, 139, 103, 103, 103, 199, 103, 103, 103, 103, 167, 103, 103, 135, 167, 103, 199, 103, 103, 199, 139, 199, 231, 160, 190, 235, 159, 74, 103, 108, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103, 103})]
        internal Device(Provider provider, string name, int type, bool allowsRegistration, bool visitingDevice)
        {
            // Both constructors pass through here. A new device has no lines and the invalid
            // handle, and opened and registered start false, so Close does nothing until Open
            // succeeds.
            this.provider = provider;
            this.name = name;
            this.type = type;
            this.allowsRegistration = allowsRegistration;
            this.visitingDevice = visitingDevice;
            // provider must not be null, because getProviderID is called on it here.
            providerID = provider.getProviderID();
            lines = new Hashtable();
            // The handle starts as the shared invalid handle rather than null, so code that reads
            // handle.callManagerID never meets null, even before Open.
            handle = INVALID_HANDLE;
            // Each device gets its own lock object, so waits and pulses on one device's lock never
            // wake threads waiting on another device.
            deviceLock = new object();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getName()
        {
            return name;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isCreatedDynamically()
        {
            return createdDynamically;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getDeviceControlFlag()
        {
            return deviceControlFlag;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setIsControlled(bool controlled)
        {
            // Only the CONTROLLED bit changes. For example, if the flags hold CONTROLLED plus some
            // other bit X, setIsControlled(false) leaves just X, and setIsControlled(true) on X
            // alone gives X plus CONTROLLED.
            deviceControlFlag = controlled ? deviceControlFlag | DEVICECONTROLFLAGBITMASK.CONTROLLED : deviceControlFlag & ~DEVICECONTROLFLAGBITMASK.CONTROLLED;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDeviceControlFlag(int deviceControlFlag)
        {
            // This replaces the whole mask, including the CONTROLLED bit, so it can undo an
            // earlier setIsControlled call.
            this.deviceControlFlag = deviceControlFlag;
        }
        
        // Replaces the line description and brings the line table into line with it, keeping Line
        // objects whose name and partition are still listed.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 38, 130, 114, 191, 11, 103, 106})]
        internal void updateLineInfo(com.calranex.cti.protocol.LineInfo[] lineInfo, bool moreLines)
        {
            // This must run first: refreshLines reads the lineInfo field, not a parameter, so
            // reversing the two calls would rebuild the table from the old array.
            createLineInfo(moreLines, lineInfo);
            refreshLines(moreLines);
        }
        
        // This overload takes the full set of settings.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 95, 76, 233, 159, 181, 135, 235, 70, 139, 103, 103, 103, 199, 103, 103, 103, 103, 167, 103, 103, 135, 167, 103, 199, 103, 103, 199, 139, 199, 231, 160, 190, 235, 159, 94, 103, 108, 103, 103, 103, 104, 104, 103, 103, 104, 104, 104, 104, 104, 104, 103, 104, 104, 167, 107})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        internal Device(Provider provider, string name, int type, bool allowsRegistration, int locale, int encoding, bool visitingDevice, int protocol, string altScript, int ctiControl, int supportsFeature, int ipAddressingMode, int roleOverMode, bool builtInBridgeEnabled, int deviceControlFlag, com.calranex.cti.protocol.LineInfo[] lineInfo, bool moreLines)
            : this(provider, name, type, allowsRegistration, visitingDevice)
        {
            // These assignments run after the chained constructor, so provider, name and the empty
            // line table already exist when createLines runs below.
            this.locale = locale;
            this.encoding = encoding;
            this.protocol = protocol;
            this.altScript = altScript;
            this.ctiControl = ctiControl;
            this.supportsFeature = supportsFeature;
            this.ipAddressingMode = ipAddressingMode;
            this.roleOverMode = roleOverMode;
            this.builtInBridgeEnabled = builtInBridgeEnabled;
            this.deviceControlFlag = deviceControlFlag;
            // createLineInfo must come before createLines, which reads the stored field. Because
            // the table is still empty here, plain insertion is enough and no Line objects need to
            // be reused.
            createLineInfo(moreLines, lineInfo);
            createLines(moreLines);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getIPAddressingMode()
        {
            return ipAddressingMode;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getType()
        {
            return type;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setIPAddressingMode(int mode)
        {
            ipAddressingMode = mode;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getSupportsFeature()
        {
            return supportsFeature;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getRoleOverMode()
        {
            return roleOverMode;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isRestricted()
        {
            return restricted;
        }
        
        // A restricted device cannot be controlled, nor a device in roll-over mode that supports it
        // unless the provider may observe terminals with roll-over mode.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canAppControlDevice(int providerCapMask, int deviceSupportsFeature, int roleOverMode, bool isRestricted)
        {
            // Restriction is tested first, so a restricted device is refused even when every other
            // test would pass.
            if (isRestricted)
            {
                return false;
            }
            // The method tests its parameters, not the device's fields. For example, with
            // roleOverMode not NOROLEOVER and ROLL_OVER_MODE set in deviceSupportsFeature, the
            // result depends only on the provider mask: true only when
            // OBSERVE_TERMINALS_WITH_ROLL_OVER is set. With NOROLEOVER it is true whatever the
            // masks hold.
            return roleOverMode == DEVICECALLROLEOVERMODE.NOROLEOVER || (deviceSupportsFeature & DEVICESUPPORTSFEATUREBITMASK.ROLL_OVER_MODE) == 0 || (providerCapMask & PROVIDERCAPABILITYBITMASK.OBSERVE_TERMINALS_WITH_ROLL_OVER) != 0;
        }
        
        // The device is not opened again after a failover.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 85, 103, 103, 127, 13})]
        public void disableReOpen()
        {
            // ReOpen checks only needsReopeningAfterFailover. A later successful Open sets that
            // flag true again, which undoes this call.
            needsReopeningAfterFailover = false;
            needsReRegisteringAfterFailover = false;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setDeviceRestricted(bool restricted)
        {
            // This changes only what canOpen reports. A device that is already open stays open.
            this.restricted = restricted;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setRoleOverMode(int mode)
        {
            roleOverMode = mode;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSupportsFeature(int supportsFeature_)
        {
            supportsFeature = supportsFeature_;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setIsCreatedDynamically(bool createdDynamically)
        {
            this.createdDynamically = createdDynamically;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isControlled()
        {
            return (deviceControlFlag & DEVICECONTROLFLAGBITMASK.CONTROLLED) != 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Hashtable GetLines()
        {
            // This returns the live table, not a copy. Callers see refreshLines replace its
            // contents, and any changes they make go straight into the device's own table.
            return lines;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DeviceHandle getHandle()
        {
            // Returns the shared invalid handle whenever the device is not open.
            return handle;
        }
        
        // This overload takes a reason and tells the observer; the parameterless closed() is a
        // separate method.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 249, 117, 104, 114, 136, 235, 70, 103, 104, 236, 69, 103, 130, 109, 150, 135})]
        internal void closed(int reason)
        {
            // Local state is reset before the observer hears of it, so an observer that inspects
            // the device inside DeviceClosed already sees it closed.
            closed();
            fireDeviceClosed(reason);
        }
        
        // Opens the device again after a failover, for the observer it had.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 93, 112, 127, 11, 129, 107, 150, 255, 47, 83, 229, 47, 97, 108, 107, 108, 114, 159, 21, 104, 134, 103, 101, 104, 134, 120, 129, 104, 180, 159, 11, 109, 108, 142, 114, 159, 18, 251, 69, 226, 60, 98, 114, 191, 35, 133})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void ReOpen()
        {
            // Both conditions are needed. The flag is false after disableReOpen or before any
            // successful Open, and without an observer there is no one to reopen for.
            if (needsReopeningAfterFailover && observer != null)
            {
                // closed() clears opened first. Without it, Open would return at its opened check
                // and send no request.
                closed();
                // If Open throws here, the device remains closed, with opened false and the
                // invalid handle, because Open sets them only after a response arrives.
                Open(observer, softkeyApplicationId);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setIsRegistered(bool registered)
        {
            this.registered = registered;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setRegistrationType(int registrationType)
        {
            this.registrationType = registrationType;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBuiltInBridgeEnabled(bool isBuiltInBridgeEnabled)
        {
            builtInBridgeEnabled = isBuiltInBridgeEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setRegisteredIPAddressingMode(int mode)
        {
            registeredIPAddressingMode = mode;
        }
        
        // The address is passed as an int, but nothing is stored, so getIPV4Address still returns
        // null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 113, 99, 137, 141})]
        public void setIPV4Address(int addr)
        {
        }
        
        // The byte array is not read, so a null or short array causes no error here.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 121, 99, 172, 254, 69, 226, 60, 97, 114, 223, 11})]
        public void setIPV6Address(byte[] ipV6Addr)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDeviceUserPolicy(int userPolicy)
        {
            deviceUserPolicy = userPolicy;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDeviceAppPolicy(int appPolicy)
        {
            deviceAppPolicy = appPolicy;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getCtiControl()
        {
            return ctiControl;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(246)]
        public bool canOpen()
        {
            // Combines the provider's current capability mask with this device's own fields, so
            // the answer can change when either one changes.
            return canAppControlDevice(provider.getProviderCapabilityBitmask(), supportsFeature, roleOverMode, restricted);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCtiControl(int ctiControl_)
        {
            ctiControl = ctiControl_;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(904)]
        public Enumeration EnumerateLines()
        {
            return lines.elements();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isRegistered()
        {
            return registered;
        }
        
        // Null for an unknown directory name and partition.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 31, 104, 114})]
        public ICCNLine GetLine(string directoryName, string partition)
        {
            // The key is built from the two strings the same way createLines and refreshLines
            // build their keys, so both must match what the line's LineInfo carried. An unknown
            // pair gives null.
            return (ICCNLine)lines.get(new com.calranex.cti.util.PartitionDN(directoryName, partition));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 43, 162, 99, 103, 121, 14, 230, 72, 104, 114, 149, 103, 141})]
        private void createLineInfo(bool moreLines, com.calranex.cti.protocol.LineInfo[] lineInfo)
        {
            // The array reference is kept, not copied, so later changes to the caller's array show
            // up in the next line rebuild.
            this.lineInfo = lineInfo;
            this.moreLines = moreLines;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 53, 130, 98, 139, 191, 44, 98, 102, 191, 47, 105, 100, 106, 125, 16, 232, 71, 104, 241, 73, 191, 39, 99, 238, 60, 191, 39, 102, 240, 52, 98, 98, 137, 202, 191, 39, 99, 234, 60, 191, 39, 99, 169})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        private void createLines(bool moreLines)
        {
            // The null test sits in the loop condition, so a null lineInfo creates no lines and
            // throws nothing.
            for (int i = 0; lineInfo != null && i < lineInfo.Length; i++)
            {
                // put replaces an earlier entry with an equal key, so a repeated name and
                // partition pair leaves one Line, the last one created.
                lines.put(new com.calranex.cti.util.PartitionDN(lineInfo[i].name, lineInfo[i].partition), new Line(provider, this, lineInfo[i].name, lineInfo[i].partition, false, false));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(332)]
        internal int sendRequest(com.calranex.cti.protocol.Request request)
        {
            // The returned request id is the value that receiveResponse needs in order to collect
            // the matching reply.
            return provider.sendRequest(request);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(336)]
        internal object receiveResponse(int requestId, java.lang.Class responseClass)
        {
            // The caller passes the id from sendRequest together with the response class it
            // expects, and then casts the result to that class.
            return provider.waitUntilReceived(requestId, responseClass);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 35, 162, 102, 102, 102, 108, 141, 146, 109, 103, 135, 108, 110, 169, 105, 107, 144, 103, 201, 159, 28, 136, 112, 137, 159, 11, 137, 140, 136, 229, 70, 105, 104, 105, 108, 174, 117, 206, 103, 107, 157, 156, 101, 103, 194, 104, 104, 104, 108, 110, 169, 105, 139, 181, 176, 107, 157, 156, 165, 104, 104, 104, 108, 110, 137, 144, 116, 191, 35, 110, 99, 105, 103, 105, 104, 199, 167, 144, 106, 174, 133, 105, 104, 105, 105, 110, 105, 112, 116, 99, 142, 162, 105, 104, 105, 105, 110, 105, 112, 148, 99, 149, 165, 102, 114, 255, 80, 69})]
        private void refreshLines(bool moreLines)
        {
            // The new table is built first. Keys still listed keep their existing Line object, new
            // keys get a fresh Line, and keys no longer listed are dropped. For example, old lines
            // A and B with new info listing B and C keep B's object, create C, and discard A.
            Hashtable current = new Hashtable();
            for (int i = 0; lineInfo != null && i < lineInfo.Length; i++)
            {
                com.calranex.cti.util.PartitionDN key = new com.calranex.cti.util.PartitionDN(lineInfo[i].name, lineInfo[i].partition);
                Line line = (Line)lines.get(key);
                current.put(key, line != null ? line : new Line(provider, this, lineInfo[i].name, lineInfo[i].partition, false, false));
            }
            // The existing table is refilled rather than replaced, because GetLines callers hold
            // this same object. Clear and refill are separate calls, so another thread reading in
            // between can see the table empty or partly filled.
            lines.clear();
            Enumeration keys = current.keys();
            while (keys.hasMoreElements())
            {
                object key = keys.nextElement();
                lines.put(key, current.get(key));
            }
        }
        
        // Returns null for any source, start and end, including when both markers are present.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {161, 253, 113, 226, 70, 103, 104, 132, 136, 104, 132, 136, 105, 108, 130, 106, 109, 130})]
        internal static string getSubString(string source, string start, string end)
        {
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(312)]
        public bool isOpen()
        {
            return opened;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 41, 102, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113})]
        internal com.calranex.cti.protocol.DeviceEventFilter createFilter()
        {
            // Open sends a new filter with default settings on every call.
            return new com.calranex.cti.protocol.DeviceEventFilter();
        }
        
        // Returns null for every message, including a well-formed one.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {161, 232, 98, 130, 113, 113, 209, 103, 104, 127, 9, 98, 104})]
        private static DeviceHandle getHandleFromMessage(string message)
        {
            return null;
        }
        
        // Synchronized locks on this instance, so Open, RegisterDevice and Close run one at a time
        // for a given device. The unsynchronized getters are not serialized with them.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[] {162, 28, 107, 103, 103, 103, 114, 139, 159, 10, 127, 12, 119, 251, 100, 247, 29, 130, 110, 104, 103, 147, 142, 105, 103, 241, 69, 110, 177, 156, 136, 142, 110, 136, 159, 47, 245, 70, 151, 159, 11})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void Open(ICCNDeviceEvents observer, int softkeyApplicationId)
        {
            // A second Open while the device is open returns here and ignores its arguments, so
            // the earlier observer and softkey id stay in place.
            if (opened)
            {
                return;
            }
            // These are stored before the request is sent, so they remain even if the request or
            // the wait throws.
            this.observer = observer;
            this.softkeyApplicationId = softkeyApplicationId;
            // The device map stays locked until the handle is in it, so an event the server sends right
            // after its answer finds the device.
            lock (provider.deviceMap)
            {
                // Open holds the device's own monitor and then the device map's, always in that
                // order.
                int requestId = sendRequest(new com.calranex.cti.protocol.DeviceOpenRequest(provider.nextRequestId(), name, createFilter(), softkeyApplicationId));
                com.calranex.cti.protocol.DeviceOpenResponse response = (com.calranex.cti.protocol.DeviceOpenResponse)receiveResponse(requestId, Provider.lookupClass("com.calranex.cti.protocol.DeviceOpenResponse"));
                // The handle is built from the ids the server returned. Close and
                // SendDeviceDataObject later send these same ids back.
                handle = new DeviceHandle(response.callManagerID, response.deviceID);
                // opened and the reopen flag are set only after a response arrives, so a failed
                // send or wait leaves the device closed.
                opened = true;
                needsReopeningAfterFailover = true;
                provider.deviceMap.openDevice(this, handle);
            }
        }
        
        // Shares the instance lock with Open and Close. None of its arguments are stored, so the
        // RTP, capability and addressing getters keep their defaults.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {162, 147, 139, 130, 98, 98, 141, 155, 223, 1, 226, 61, 98, 125, 147, 136, 154, 223, 2, 226, 61, 98, 125, 211, 135, 100, 105, 106, 63, 13, 232, 70, 115, 139, 255, 70, 70, 103, 103, 104, 104, 104, 103, 104, 104, 104, 121, 252, 81, 249, 48, 98, 156, 136, 142, 110, 136, 159, 47, 255, 4, 70, 151})]
        public void RegisterDevice(ICCNDeviceEvents observer, string rtpDestAddress, int rtpDestPort, CCNMediaCapability[] capabilities, int registrationType, int failureCloseDelaySeconds, int[] algorithmIDs, string rtpDestAddress_v6, int activeAddressingMode)
        {
        }
        
        // Maps every cause to 0.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int mapFailureToCloseReason(int cause)
        {
            return 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(284)]
        public override string toString()
        {
            // Gives the device name, or null if the device was built with a null name.
            return name;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 245, 105})]
        internal void closed()
        {
            // Only local state is undone here and nothing is sent to the server. Close sends its
            // request first and calls this afterward, while closed(int) and ReOpen call it
            // directly.
            opened = false;
            provider.deviceMap.closeDevice(this);
            handle = INVALID_HANDLE;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 117, 104, 104, 143, 207})]
        internal void fireDeviceClosed(int reason)
        {
            if (observer != null)
            {
                // The observer is called on the calling thread before this method returns.
                observer.DeviceClosed(this, reason);
            }
        }
        
        // The media event methods take the source event plus its unpacked fields. None of them
        // forward anything.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {158, 70, 67, 114, 159, 5})]
        internal void fireStartReception(com.calranex.cti.protocol.StartReceptionEvent evt, string ipAddress, int port, int payloadType, int packetSize, bool flag, int option, Call call, string text, int extra)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {158, 68, 67, 114, 191, 9})]
        internal void fireStartTransmission(com.calranex.cti.protocol.StartTransmissionEvent evt, string ipAddress, int port, int payloadType, int packetSize, int extensionMask, bool flag, int firstOption, int secondOption, Call call, string text, int extra)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 189, 114, 121})]
        internal void fireStopReception(com.calranex.cti.protocol.StopReceptionEvent evt, Call call, string ssrc, int reason)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 194, 114, 121})]
        internal void fireStopTransmission(com.calranex.cti.protocol.StopTransmissionEvent evt, Call call, string ssrc, int reason)
        {
        }
        
        // The key events for transmission and reception take the same argument shapes, and both
        // ignore them.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 199, 98, 104, 191, 52, 114, 124})]
        internal void fireTransmissionKeyEvent(com.calranex.cti.protocol.TransmissionKeyEvent evt, Call call)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 209, 98, 104, 191, 52, 114, 124})]
        internal void fireReceptionKeyEvent(com.calranex.cti.protocol.ReceptionKeyEvent evt, Call call)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 113, 111})]
        internal void fireDeviceOutOfService(int cause)
        {
            if (observer != null)
            {
                // The cause is passed on unchanged. The device's opened flag and handle are left
                // as they were.
                observer.DeviceOutOfService(this, cause);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 105, 108, 108, 108, 108, 127, 7})]
        internal void fireDeviceInService(com.calranex.cti.protocol.DeviceInServiceEvent evt)
        {
            if (observer != null)
            {
                // The event object is not passed on; the observer receives only the device.
                observer.DeviceInService(this);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 157, 114, 98, 109, 108, 104, 108, 115, 99, 98, 130, 159, 15})]
        internal void fireDeviceCallOpenLogicalChannel(com.calranex.cti.protocol.DeviceCallOpenLogicalChannelEvent evt)
        {
        }
        
        // fireDeviceKeyPressedEvent and fireKeyPressed are separate entry points, and neither one
        // calls the observer.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 128, 112})]
        internal void fireDeviceKeyPressedEvent(int key, Call call)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 132, 111})]
        internal void fireDeviceModeChanged(int mode)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 136, 111})]
        internal void fireDisplayChanged(string text)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 140, 112})]
        internal void fireFeatureButtonPressed(int featureNumber, int featureState)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 144, 111})]
        internal void fireKeyPressed(int key)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 148, 113})]
        internal void fireLampModeChanged(int lamp, int instance, int mode)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 152, 111})]
        internal void fireRingModeChanged(int mode)
        {
        }
        
        // The length is taken separately from the array, but neither is read, so mismatched values
        // cause no error.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 254, 112})]
        internal void fireDeviceDataEvent(byte[] data, int length)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 219, 98, 107, 109, 108, 127, 1, 104, 247, 61, 230, 70, 111})]
        internal void fireDeviceSnapshotEvent(com.calranex.cti.protocol.DeviceSnapshotEvent evt)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 232, 110})]
        internal void fireDeviceSnapshotCompletedEvent(com.calranex.cti.protocol.DeviceSnapshotCompletedEvent evt)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 18, 110})]
        internal void fireDeviceStateIdleEvent()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 14, 110})]
        internal void fireDeviceStateAlertingEvent()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 6, 110})]
        internal void fireDeviceStateActiveEvent()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 10, 110})]
        internal void fireDeviceStateHeldEvent()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 22, 110})]
        internal void fireDeviceStateWhisperEvent()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {158, 43, 66, 111})]
        internal void fireDNDChanged(bool status)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 30, 111})]
        internal void fireDNDOptionChanged(int option)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 35, 104, 113})]
        internal void fireDeviceOpenMediaPortForCall(CCNCallID callId, int mediaResourceId)
        {
        }
        
        // Returns null for any call id.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 236, 98, 109, 108, 104, 108, 115, 99, 98, 130})]
        public ICCNCall getCCNCall(CCNCallID ccnCallID)
        {
            return null;
        }
        
        // Returns null for every int address, so no InetAddress is ever built.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 143, 103, 102, 104, 98, 110, 105, 110, 105, 110, 105, 110, 130, 255, 1, 69, 226, 60, 98, 114, 191, 12})]
        internal java.net.InetAddress getInetAdddress(int address)
        {
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object getDeviceLock()
        {
            // Any thread that waits for a configuration change must hold this object's monitor,
            // because notifyProviderDeviceConfigurationChangedEvent_V2_Semaphore pulses this exact
            // object.
            return deviceLock;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getProtocol()
        {
            return protocol;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setObserver(ICCNDeviceEvents observer_)
        {
            // This replaces the observer without opening the device. Fire methods and a later
            // ReOpen use the new observer straight away.
            observer = observer_;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getLocale()
        {
            return locale;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getsupportedEncoding()
        {
            return encoding;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAltScript()
        {
            return altScript;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getAllowsRegistration()
        {
            return allowsRegistration;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isVisitingDevice()
        {
            return visitingDevice;
        }
        
        // Declares CCNException, but does not refresh lines.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {160, 230, 114, 159, 11, 105})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        internal void updateLines()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {162, 227, 159, 63})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void ChangeRTPDefaults(byte[] rtpByteAddress, int rtpDestPort)
        {
        }
        
        // Synchronized on the instance like Open, so a Close waits for an Open already in
        // progress.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[] {162, 232, 103, 103, 146, 191, 59, 73, 98, 130})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void Close()
        {
            // Closing a device that is not open does nothing and sends no request.
            if (opened)
            {
                int requestId = sendRequest(new com.calranex.cti.protocol.DeviceCloseRequest(provider.nextRequestId(), handle.callManagerID, handle.deviceID));
                // The reply's contents are ignored; the call only waits for the server to answer.
                receiveResponse(requestId, Provider.lookupClass("com.calranex.cti.protocol.DeviceCloseResponse"));
                // Local state is reset only after a reply arrives. If the send or the wait throws,
                // the device stays marked open with its handle. Unlike closed(int), this path does
                // not notify the observer.
                closed();
            }
        }
        
        // This one-argument overload gives the first line with that directory name.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(908)]
        public ICCNLine GetLine(string directoryName)
        {
            // Scans every line and returns null when none matches. When several partitions share a
            // directory name, which line is returned depends on the table's enumeration order.
            Enumeration all = lines.elements();
            while (all.hasMoreElements())
            {
                Line line = (Line)all.nextElement();
                if (line.getName() == directoryName)
                {
                    return line;
                }
            }
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICCNProvider getProvider()
        {
            // Returns the same provider the device was built with, typed as the public interface.
            return provider;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {163, 77, 159, 61})]
        public void ChangeEventFilter()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {163, 82, 159, 58})]
        public void DisplayString(string display, int displayTimeout)
        {
        }
        
        // Returns the device's reply, or null when it gave none.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 90, 191, 62})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public byte[] SendDeviceDataObject(byte[] deviceDataObj, int mediaResourceId)
        {
            // The opened flag is not checked here, so a call made before Open sends the ids held
            // by the invalid handle.
            int requestId = sendRequest(new com.calranex.cti.protocol.DeviceSendDataRequest(provider.nextRequestId(), handle.callManagerID, handle.deviceID, deviceDataObj, mediaResourceId));
            return ((com.calranex.cti.protocol.DeviceSendDataResponse)receiveResponse(requestId, Provider.lookupClass("com.calranex.cti.protocol.DeviceSendDataResponse"))).data;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 97, 159, 58})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void SetLampMode(int lamp, int instance, int mode)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 102, 98, 127, 48, 101, 106, 102, 130, 191, 76})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void SetRTPParams(CCNCallID ccnCallID, byte[] rtpByteAddress, int rtpPortNumber)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 115, 159, 55})]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        public void createSnapshot()
        {
        }
        
        // Always returns 0, without asking the server.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {163, 120, 159, 60})]
        public int getDeviceState()
        {
            return 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 126, 110})]
        internal void lineOpened(Line line)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 130, 110})]
        internal void lineClosed(Line line)
        {
        }
        
        // The one event entry point; the in-service event reaches fireDeviceInService, the other
        // events are not handled here yet.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {163, 135, 107, 103, 102, 98, 98, 108, 140, 119, 252, 69, 229, 60, 98, 114, 159, 12, 101, 107, 103, 104, 110, 99, 114, 105, 114, 105, 114, 105, 114, 167, 99, 109, 109, 105, 110, 117, 100, 98, 130, 159, 16, 112, 104, 102, 98, 98, 109, 141, 120, 252, 69, 229, 60, 98, 114, 159, 12, 101, 108, 104, 104, 111, 99, 114, 105, 114, 105, 114, 105, 114, 167, 99, 109, 109, 105, 110, 119, 100, 98, 130, 159, 37, 112, 104, 99, 109, 109, 105, 110, 119, 100, 98, 130, 120, 112, 104, 99, 109, 109, 105, 110, 119, 100, 98, 130, 120, 133, 107, 136, 99, 109, 109, 105, 110, 119, 100, 98, 130, 106, 133, 107, 136, 99, 109, 109, 105, 110, 119, 100, 98, 130, 106, 133, 104, 104, 109, 109, 104, 104, 133, 104, 104, 109, 109, 104, 104, 112, 104, 99, 109, 109, 105, 110, 119, 100, 98, 130, 111, 109, 104, 109, 109, 104, 109, 109, 104, 116, 109, 104, 109, 109, 104, 123, 109, 104, 109, 109, 104, 116, 109, 104, 104, 109, 104, 104, 133, 104, 107, 104, 107, 104, 107, 104, 107, 104, 107, 104, 104, 109, 108, 106, 104, 109, 108, 106, 104, 191, 1})]
        internal void handleEvent(com.calranex.cti.protocol.DeviceEvent evt)
        {
            // Event types are matched with an is test, so a null event matches nothing and is
            // dropped without error.
            if (evt is com.calranex.cti.protocol.DeviceInServiceEvent)
            {
                fireDeviceInService((com.calranex.cti.protocol.DeviceInServiceEvent)evt);
            }
        }
        
        // This spelling is a separate method from fireDeviceSnapshotCompletedEvent; both ignore
        // their argument.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {164, 250, 110})]
        internal void fireDeviceSnaptshotCompletedEvent(com.calranex.cti.protocol.DeviceSnapshotCompletedEvent evt)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {165, 2, 110})]
        internal void fireDeviceExistingMediaResourceCompletedEvent()
        {
        }
        
        // Does not store the status, so GetDNDStatus stays true after SetDNDStatus(false).
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {158, 40, 130, 191, 56})]
        public void SetDNDStatus(bool dndStatus)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetDNDStatus()
        {
            return true;
        }
        
        // Declares CCNException, but returns 0 and never throws.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.cti.client.CCNException"})]
        [LineNumberTable(new byte[] {165, 50, 159, 60, 108})]
        public int GetDNDOption()
        {
            return 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canDeviceSupportConnectedTransferConference()
        {
            // Returns true for every device, whatever its settings.
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public java.net.InetAddress getIPV4Address()
        {
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public java.net.InetAddress getIPV6Address()
        {
            // Always null, because setIPV6Address stores nothing.
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getRegisteredIPAddressingMode()
        {
            return registeredIPAddressingMode;
        }
        
        // Each roll-over, transfer and join check returns true for any user value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canConsultCallRollOver(int which_user)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canOutBoundCallRollOver(int which_user)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canDirectTransferAcrossLines(int which_user)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canDirectTransferOnSameLine(int which_user)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canJoinAcrossLines(int which_user)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool canJoinOnSameLine(int which_user)
        {
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getRegistrationType()
        {
            return registrationType;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isBuiltInBridgeEnabled()
        {
            return builtInBridgeEnabled;
        }
        
        // remoteDestinations is null until setDeviceRemoteDestinations runs.
        private CCNRemoteDestinationInfo[] remoteDestinations;
        private bool myAppLastToSetActiveRD;

        public CCNRemoteDestinationInfo[] getAllRemoteDestinations()
        {
            // Returns the stored array itself, so changes a caller makes to its elements reach the
            // device's copy.
            return remoteDestinations;
        }

        internal void setDeviceRemoteDestinations(CCNRemoteDestinationInfo[] remoteDestinations)
        {
            this.remoteDestinations = remoteDestinations;
        }

        public bool isMyAppLastToSetActiveRD()
        {
            return myAppLastToSetActiveRD;
        }

        internal void setIsMyAppLastToSetActiveRD(bool myAppLastToSetActiveRD)
        {
            this.myAppLastToSetActiveRD = myAppLastToSetActiveRD;
        }

        // Wakes whoever waits on the device lock for the remote destinations to change.
        internal void notifyProviderDeviceConfigurationChangedEvent_V2_Semaphore()
        {
            // The lock is required, because Monitor.PulseAll throws SynchronizationLockException
            // when the caller does not own the monitor.
            lock (deviceLock)
            {
                // PulseAll wakes every thread waiting on this device's lock. Each one reacquires
                // the lock in turn and should check its own condition again.
                System.Threading.Monitor.PulseAll(deviceLock);
            }
        }

        // The static constructor runs once per AppDomain, before first use, so INVALID_HANDLE is
        // never null when instances exist.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(119)]
        static Device()
        {
            INVALID_HANDLE = new DeviceHandle();
        }
    }
}
