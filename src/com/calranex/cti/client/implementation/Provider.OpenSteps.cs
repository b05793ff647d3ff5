/*
 * Sends protocol requests for the provider and acts on the replies. CreateParkDns and
 * registerPickupAlert send through sendRequest and then call waitUntilReceived with the sequence
 * number it returns and a response class that lookupClass resolves once and caches in a static
 * field. updateCapabilities compares the values now held in allowCallMonitoring with cached
 * fields, copies them over and notifies the application when any differ, and may rebuild or close
 * the park lines kept in zi. CreateParkDns fills zi by paging through a server-side enumeration,
 * and OpenParkDns later opens each enumerated park line with one observer. Both encrypt methods
 * encrypt a field with a fresh key, then encrypt that key joined with a pincode, and only trace
 * any failure.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.calranex.cti.client.implementation
{
	public partial class Provider : java.lang.Object, MessageHandler, ICCNProvider, CallOwner, com.calranex.ccm.security.IAsymEncLogger
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "com.calranex.cti.client.CCNException" })]
		internal int sendRequest(com.calranex.cti.protocol.Request r)
		{
			if (this.yp || !this.zs)
			{
				// This throw sits outside the try, so it reaches the caller directly and is not
				// passed to ThrowableHandler.
				throw new OutOfServiceException();
			}
			try
			{
				this.zc.expectResponse(r.sequenceNumber);
				this.sendMessage(r);
				return r.sequenceNumber;
			}
			catch (global::System.Exception ex)
			{
				// Any failure in expectResponse or sendMessage is first given to
				// ThrowableHandler.check along with this provider's text and zz.errorOut. It is
				// then rethrown as an OutOfServiceException carrying the original's text, so
				// callers only ever see that type from this method.
				global::System.Exception ex5 = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				com.calranex.cti.util.ThrowableHandler.check(toString(), ex5, this.zz.errorOut);
				string message = java.lang.Throwable.instancehelper_toString(ex5);
				throw new OutOfServiceException(message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Static | Modifiers.Final)]
		internal static java.lang.Class lookupClass(string clz)
		{
			try
			{
				return java.lang.Class.forName(clz);
			}
			catch (java.lang.ClassNotFoundException ex)
			{
				java.lang.ClassNotFoundException ex3 = ByteCodeHelper.MapException<java.lang.ClassNotFoundException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				throw java.lang.Throwable.instancehelper_initCause(new java.lang.NoClassDefFoundError(), ex3);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private void encryptSSO_OauthToken(byte[] sso_token_key_bytes, bool use_signature, string pincode)
		{
			int num = use_signature ? 1 : 0;
			if (this.deviceConfigChangeBitMap != null)
			{
				try
				{
					// Passing this works because Provider implements IAsymEncLogger.
					com.calranex.ccm.security.CCMAsymmetricEncryption ccmasymmetricEncryption = new com.calranex.ccm.security.CCMAsymmetricEncryption(this);
					string key = ccmasymmetricEncryption.getKey();
					this.deviceConfigChange = ccmasymmetricEncryption.encryptText_symmetric(this.deviceConfigChangeBitMap, key);
					// The symmetric step above uses the bare key. Only the asymmetric step gets
					// the key with the pincode appended. For a key "K" and pincode "1234", the
					// encrypted text is "K1234".
					key = new java.lang.StringBuffer().append(key).append(pincode).toString();
					this.deviceAppPolicy = ccmasymmetricEncryption.encryptText_asymmetric(key, sso_token_key_bytes, num != 0);
				}
				catch (global::System.Exception ex)
				{
					// A throwable that does not map to java.lang.Exception, such as an Error, is
					// rethrown unchanged. An Exception is only traced, and the method returns
					// normally. If the asymmetric step failed, deviceConfigChange has already been
					// replaced while deviceAppPolicy keeps its old value.
					java.lang.Exception ex5 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (ex5 == null)
					{
						throw;
					}
					if (this.zz.ctiImplDebugTraceEnabled())
					{
						this.zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(this).append(" Exception in encryptSSO_OauthToken ").append(ex5).toString());
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private void encryptPassword(byte[] sso_token_key_bytes, bool use_signature, string pincode)
		{
			int num = use_signature ? 1 : 0;
			if (this.devTypeName != null)
			{
				try
				{
					com.calranex.ccm.security.CCMAsymmetricEncryption ccmasymmetricEncryption = new com.calranex.ccm.security.CCMAsymmetricEncryption(this);
					string key = ccmasymmetricEncryption.getKey();
					this.yu = ccmasymmetricEncryption.encryptText_symmetric(this.devTypeName, key);
					key = new java.lang.StringBuffer().append(key).append(pincode).toString();
					this.deviceAppPolicy = ccmasymmetricEncryption.encryptText_asymmetric(key, sso_token_key_bytes, num != 0);
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception ex5 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (ex5 == null)
					{
						throw;
					}
					if (this.zz.ctiImplDebugTraceEnabled())
					{
						this.zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(this).append(" Exception in encryptPassword ").append(ex5).toString());
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private com.calranex.cti.protocol.ProviderEventFilter createProviderEventFilter()
		{
			return new com.calranex.cti.protocol.ProviderEventFilter
			{
				deviceRegistered = true,
				deviceUnregistered = this.ze.getDeviceRegisteredEnabled(),
				directoryChangeNotify = true,
				deviceConfigChangeNotify = true,
				deviceEMLoginStatusChangeNotify = true,
				deviceMultiMediaCapabilityChangedNotify = true
			};
		}

		public virtual bool canSupportConnectedTransferConference()
		{
			// Tests bit 1 of the cached mask: a mask of 3 gives true, a mask of 2 gives false.
			return (this.canAppControlDevice & 1) != 0;
		}

		public virtual bool canObserveTerminalsWithRollOverMode()
		{
			// Tests bit 2 of the cached mask: a mask of 2 or 3 gives true, a mask of 1 gives
			// false.
			return (this.canAppControlDevice & 2) != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int updateCapabilities()
		{
			// Both fields are reset on each call, so bits from an earlier update never carry into
			// this one.
			this.changedRights = 0;
			this.changedCapabilities = 0;
			// Each bit set in changedRights marks one right whose new value differs from the
			// cached one: 16 control any device, 32 modify calling party, 64 monitor park numbers,
			// 128 recording, 256 monitoring, 512 IPv6, 1024 auto pickup.
			this.changedRights |= (this.allowCallMonitoring.controlAnyDevice == this.allowCallRecording) ? 0 : PROVIDERUSERNOTIFYTYPE.SUPERPROVIDERCHANGED;
			this.changedRights |= (this.allowCallMonitoring.modifyCallingParty == this.deviceConfigChangeNotify) ? 0 : PROVIDERUSERNOTIFYTYPE.CGPNCHANGED;
			this.changedRights |= (this.allowCallMonitoring.monitorParkDN == this.calledParty) ? 0 : PROVIDERUSERNOTIFYTYPE.PARKDNMONITORCHANGED;
			this.changedRights |= (this.allowCallMonitoring.allowCallRecording == this.deviceControlFlagBitMask) ? 0 : PROVIDERUSERNOTIFYTYPE.RECORDINGCHANGED;
			this.changedRights |= (this.allowCallMonitoring.allowCallMonitoring == this.deviceConfigInfo_V2) ? 0 : PROVIDERUSERNOTIFYTYPE.MONITORINGCHANGED;
			this.changedRights |= (this.allowCallMonitoring.canSupportIPv6 == this.callingPartyNamePi) ? 0 : PROVIDERUSERNOTIFYTYPE.IPV6CHANGED;
			this.changedRights |= (this.allowCallMonitoring.canAutoPickup == this.zw) ? 0 : PROVIDERUSERNOTIFYTYPE.AUTOPICKUPCHANGED;
			// changedCapabilities holds the capability bits that flipped; for example an old mask of 1 and a new
			// mask of 3 give 2, meaning only rollover-mode observation changed.
			this.changedCapabilities = this.allowCallMonitoring.providerCapabilityMask ^ this.canAppControlDevice;
			// The cache is updated and the event fired at most once per call, whatever number of
			// rights changed.
			if (this.changedRights != 0 || this.changedCapabilities != 0)
			{
				// The new values are copied before ProviderCapability is built, so the event
				// carries the new state. The park handling below also tests calledParty after it
				// already holds the new value.
				this.allowCallRecording = this.allowCallMonitoring.controlAnyDevice;
				this.deviceConfigChangeNotify = this.allowCallMonitoring.modifyCallingParty;
				this.calledParty = this.allowCallMonitoring.monitorParkDN;
				this.deviceControlFlagBitMask = this.allowCallMonitoring.allowCallRecording;
				this.deviceConfigInfo_V2 = this.allowCallMonitoring.allowCallMonitoring;
				this.callingPartyNamePi = this.allowCallMonitoring.canSupportIPv6;
				this.zw = this.allowCallMonitoring.canAutoPickup;
				this.canAppControlDevice = this.allowCallMonitoring.providerCapabilityMask;
				// Arguments follow the constructor's order: changed bits, then any-device, park,
				// calling-party, recording, monitoring, IPv6, changed capability bits, new
				// capability mask and auto pickup.
				ProviderCapability cap_change = new ProviderCapability(this.changedRights, this.allowCallRecording, this.calledParty, this.deviceConfigChangeNotify, this.deviceControlFlagBitMask, this.deviceConfigInfo_V2, this.callingPartyNamePi, this.changedCapabilities, this.canAppControlDevice, this.zw);
				this.fireProviderCapabilityChangedToApp(cap_change);
			}
			// These traces print the cached values on every call, whether or not anything changed.
			if (this.zz.protocolDebugTraceEnabled())
			{
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" SuperproviderPriviledge: can control any device = ").append(this.allowCallRecording).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" MonitorParkDN:  can Park = ").append(this.calledParty).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CallingPartyModification: can Modify CgPn = ").append(this.deviceConfigChangeNotify).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CanRecord = ").append(this.deviceControlFlagBitMask).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CanMonitor= ").append(this.deviceConfigInfo_V2).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CanSupportIPv6= ").append(this.callingPartyNamePi).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CanSupportConnectedTransferConference= ").append(this.canSupportConnectedTransferConference()).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CanObserveTerminalsWithRollOverMode= ").append(this.canObserveTerminalsWithRollOverMode()).toString());
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" CanAutoPickup= ").append(this.zw).toString());
			}
			if ((this.changedRights & PROVIDERUSERNOTIFYTYPE.SUPERPROVIDERCHANGED) != 0 && this.zz.protocolDebugTraceEnabled())
			{
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append("  : Can control any device privilege Changed").toString());
			}
			if ((this.changedRights & PROVIDERUSERNOTIFYTYPE.CGPNCHANGED) != 0 && this.zz.protocolDebugTraceEnabled())
			{
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" Calling Party Modification priviledge Changed").toString());
			}
			if ((this.changedRights & PROVIDERUSERNOTIFYTYPE.PARKDNMONITORCHANGED) != 0)
			{
				if (this.zz.protocolDebugTraceEnabled())
				{
					this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" Monitor Park DN priviledge Changed").toString());
				}
				// Losing the park privilege closes the park lines. Gaining it builds them anew
				// through CreateParkDns.
				if (!this.calledParty)
				{
					this.CloseParkDns();
				}
				else
				{
					try
					{
						this.CreateParkDns();
					}
					catch (global::System.Exception ex)
					{
						// A failure while building park lines is only traced. The cached values
						// and the returned bits stay as already set.
						java.lang.Exception ex5 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (ex5 == null)
						{
							throw;
						}
						if (this.zz.protocolDebugTraceEnabled())
						{
							this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" Received ProviderUserChangeNotifyEvent :  caught Exception while creating parkDN").append(ex5).toString());
						}
					}
				}
			}
			if ((this.changedRights & PROVIDERUSERNOTIFYTYPE.RECORDINGCHANGED) != 0 && this.zz.protocolDebugTraceEnabled())
			{
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" Recording priviledge Changed").toString());
			}
			if ((this.changedRights & PROVIDERUSERNOTIFYTYPE.MONITORINGCHANGED) != 0 && this.zz.protocolDebugTraceEnabled())
			{
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" Monitoring priviledge Changed").toString());
			}
			if ((this.changedRights & PROVIDERUSERNOTIFYTYPE.IPV6CHANGED) != 0 && this.zz.protocolDebugTraceEnabled())
			{
				this.zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" IPv6 Support priviledge Changed").toString());
			}
			return this.changedRights;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "com.calranex.cti.client.CCNException" })]
		private void CreateParkDns()
		{
			java.util.Hashtable hashtable = new java.util.Hashtable();
			this.zi.clear();
			int response = sendRequest(new com.calranex.cti.protocol.ProviderGetMonitorDNInfoRequest(nextRequestId(), 0));
			global::com.calranex.cti.protocol.ProviderGetMonitorDNInfoResponse monitorDNsResponse = (com.calranex.cti.protocol.ProviderGetMonitorDNInfoResponse)waitUntilReceived(response, monitorDNInfoResponseClass == null ? monitorDNInfoResponseClass = lookupClass("com.calranex.cti.protocol.ProviderGetMonitorDNInfoResponse") : monitorDNInfoResponseClass);
			try
			{
				for (bool flag = true; flag; )
				{
					// Fetches at most 100 entries per request. If the server sends 250 entries as
					// 100, 100 and 50, with more set only on the first two, three fetches run.
					int response2 = sendRequest(new com.calranex.cti.protocol.GetMonitorDNFetchRequest(nextRequestId(), monitorDNsResponse.monitorDNenumerationHandle, 100));
					global::com.calranex.cti.protocol.GetMonitorDNFetchResponse monitorDNsFetched = (com.calranex.cti.protocol.GetMonitorDNFetchResponse)waitUntilReceived(response2, monitorDNFetchResponseClass == null ? monitorDNFetchResponseClass = lookupClass("com.calranex.cti.protocol.GetMonitorDNFetchResponse") : monitorDNFetchResponseClass);
					if (monitorDNsFetched.dninfo != null)
					{
						if (this.zz.miscDebugTraceEnabled())
						{
							this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append(" creating Park DNs =").append(monitorDNsFetched.dninfo.Length).toString());
							for (int i = 0; i < monitorDNsFetched.dninfo.Length; i++)
							{
								this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append("ParkDn =").append(monitorDNsFetched.dninfo[i].name).toString());
							}
						}
						for (int i = 0; i < monitorDNsFetched.dninfo.Length; i++)
						{
							global::com.calranex.cti.protocol.DNInfo dninfo = monitorDNsFetched.dninfo[i];
							global::com.calranex.cti.util.PartitionDN partitionDN = new com.calranex.cti.util.PartitionDN(dninfo.name, dninfo.partition);
							// Entries are keyed by PartitionDN built from name and partition. An
							// entry whose key equals an earlier one replaces it in the table.
							hashtable.put(partitionDN, dninfo);
						}
					}
					else if (this.zz.miscDebugTraceEnabled())
					{
						this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append(" No Park DNs Created").toString());
					}
					// The loop always runs at least once and stops when a reply clears more.
					flag = monitorDNsFetched.more;
				}
			}
			finally
			{
				// The close request runs in finally, so the enumeration handle is released even
				// when a fetch fails. If the close itself fails, its exception is the one that
				// propagates.
				response = sendRequest(new com.calranex.cti.protocol.GetMonitorDNCloseRequest(nextRequestId(), monitorDNsResponse.monitorDNenumerationHandle));
				waitUntilReceived(response, monitorDNCloseResponseClass == null ? monitorDNCloseResponseClass = lookupClass("com.calranex.cti.protocol.GetMonitorDNCloseResponse") : monitorDNCloseResponseClass);
			}
			java.util.Enumeration enumeration = hashtable.keys();
			// A single device named "CtiParkDevice" is shared by every park line built below. Each
			// line is stored in zi with its PartitionDN as the value.
			global::com.calranex.cti.client.implementation.Device device = new com.calranex.cti.client.implementation.Device(this, "CtiParkDevice", 0, false, false);
			while (enumeration.hasMoreElements())
			{
				global::com.calranex.cti.util.PartitionDN partitionDN2 = (com.calranex.cti.util.PartitionDN)enumeration.nextElement();
				string dn = partitionDN2.getDN();
				string partition = partitionDN2.getPartition();
				com.calranex.cti.client.implementation.Line line = new com.calranex.cti.client.implementation.Line(this, device, dn, partition, false, true);
				this.zi.put(line, partitionDN2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OpenParkDns(global::com.calranex.cti.client.ICCNLineEvents iccnle)
		{
			if (iccnle == null)
			{
				if (this.zz.miscDebugTraceEnabled())
				{
					this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append(" Ignoring OpenParkDns because of null observer").toString());
				}
			}
			else
			{
				java.util.Enumeration enumeration = null;
				this.zh = iccnle;
				try
				{
					enumeration = this.EnumerateParkDns();
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception ex5 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (ex5 == null)
					{
						throw;
					}
					// When EnumerateParkDns fails, enumeration stays null, nothing is opened and
					// the reported count is 0.
					if (this.zz.miscDebugTraceEnabled())
					{
						this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append("Exception to enumerateParkDns in OpenParkDns").append(ex5).toString());
					}
				}
				int num = 0;
				if (enumeration != null)
				{
					while (enumeration.hasMoreElements())
					{
						// num counts every element enumerated, including null ones and lines whose
						// Open failed, so the final trace is not a count of successful opens.
						num++;
						global::com.calranex.cti.client.ICCNLine iccnline = (global::com.calranex.cti.client.ICCNLine)enumeration.nextElement();
						if (iccnline != null)
						{
							try
							{
								iccnline.Open(iccnle);
							}
							catch (global::System.Exception ex)
							{
								// A failed Open is traced and the loop moves on to the next line.
								// The "Opened Park DN" trace that follows still prints for that
								// line.
								java.lang.Exception ex9 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
								if (ex9 == null)
								{
									throw;
								}
								if (this.zz.miscDebugTraceEnabled())
								{
									this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append(" Exception when opening ParkDN ").append(iccnline.getName()).append(":").append(iccnline.getPartition()).append(" ").append(ex9).toString());
								}
							}
							if (this.zz.miscDebugTraceEnabled())
							{
								this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append("Opened Park DN ").append(iccnline.getName()).append(":").append(iccnline.getPartition()).toString());
							}
						}
					}
				}
				if (this.zz.miscDebugTraceEnabled())
				{
					this.zz.miscDebugTrace(new java.lang.StringBuffer().append(this).append(" Park Dn Opened = ").append(num).toString());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "com.calranex.cti.client.CCNException" })]
		public virtual void registerPickupAlert(string str1, string str2)
		{
			int response = this.sendRequest(new com.calranex.cti.protocol.ProviderPickupNotificationRegisterRequest(this.nextRequestId(), str1, str2));
			this.waitUntilReceived(response, (Provider.pickupRegisterResponseClass == null) ? (Provider.pickupRegisterResponseClass = Provider.lookupClass("com.calranex.cti.protocol.ProviderPickupNotificationRegisterResponse")) : Provider.pickupRegisterResponseClass);
			CCNPickupGroup item = new CCNPickupGroup(str1, str2);
			if (this.zu.contains(item))
			{
				return;
			}
			this.zu.addElement(item);
		}
	}
}
