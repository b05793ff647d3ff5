/*
 * Resolves the parties of a call into connections and addresses, and flushes the events that this
 * work queues. connectionFor finds or creates a ConnectionImpl for an address, using crt (address
 * to connection) or cru (connection to address), and appends creation and conference-chain events
 * to crw. updateCurrentCallInfo rewrites the calling, called and modified party addresses on crr
 * from a JTAPICallInfo, falling back to hunt-list, partyAddress or sharedAddress(0) lookups.
 * setRemovingOrEndingMetaCode sets crx, which deliverQueuedEvents uses as the delivery code unless
 * csc, cry or csa takes precedence. deliverQueuedEvents always replaces crw with a fresh
 * EventVector afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.calranex.jtapi
{
	public sealed partial class CallManager : global::java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ConnectionImpl unobservedConnection(AddressImpl a)
		{
			// The address is searched among cru's values, because connectionFor stores each
			// connection as a key with its address as the value. When the address is present, the
			// keys are scanned to recover the connection.
			if (cru.contains((object)a))
			{
				global::java.util.Enumeration enumeration = cru.keys();
				while (enumeration.hasMoreElements())
				{
					ConnectionImpl connectionImpl = (ConnectionImpl)enumeration.nextElement();
					// The first key whose address equals a is returned, so if several connections
					// share an address, enumeration order decides which one comes back.
					if (global::java.lang.Object.instancehelper_equals((object)a, (object)connectionImpl.getAddress()))
					{
						return connectionImpl;
					}
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ConnectionImpl connectionFor(global::com.calranex.cti.client.ICCNCall iCCNCall, AddressImpl addressImpl, string text, int num, int num2, int num3, int num4, bool flag, bool flag2, bool flag3, global::com.calranex.jtapi.extensions.CalranexPartyInfo calranexPartyInfo, global::com.calranex.cti.client.CCNCallID cCNCallID)
		{
			int num5 = (flag2 ? 1 : 0);
			int num6 = (flag3 ? 1 : 0);
			int num7 = (flag ? 1 : 0);
			ConnectionImpl connectionImpl;
			// The map is chosen by addressImpl.I(). A crt entry whose connection now reports a
			// different address is discarded, so the code below builds a new connection for
			// addressImpl instead of reusing the stale one.
			if (addressImpl.I())
			{
				connectionImpl = (ConnectionImpl)crt.get((object)addressImpl);
				if (connectionImpl != null && !global::java.lang.Object.instancehelper_equals((object)connectionImpl.getAddress(), (object)addressImpl))
				{
					connectionImpl = null;
				}
			}
			else
			{
				connectionImpl = unobservedConnection(addressImpl);
			}
			// Returns null without creating or adding anything when text passes isConferenceChainBridge
			// but the address name does not, unless num4 is 14.
			if (isConferenceChainBridge(text) && !isConferenceChainBridge(addressImpl.getName()) && num4 != 14)
			{
				return null;
			}
			// New-connection path: the CCN call is recorded, a hunt or plain connection is built
			// with 48 as its initial value, and a created event is appended to crw. That event is
			// not dispatched until deliverQueuedEvents runs.
			if (connectionImpl == null)
			{
				recordCCNCall(iCCNCall, addressImpl, num3);
				// setCallActive runs only when crr.cqe is exactly 32, and it is passed 33 together
				// with the caller's num, num2 and num4.
				if (crr.cqe == 32)
				{
					setCallActive(crr, 33, num, num2, num4);
				}
				// Address type 6 produces a CalranexHuntConnectionImpl and a hunt-specific created
				// event. For that type, flag is ignored and false is passed in its place.
				if (addressImpl.getType() == 6)
				{
					connectionImpl = new CalranexHuntConnectionImpl(crq, crr, addressImpl, iCCNCall, 48, num4, false, num5 != 0, num6 != 0, null);
					EventVector eventVector = crw;
					CalranexHuntConnCreatedEvImpl.EnsureLoaded();
					eventVector.addElement(new CalranexHuntConnCreatedEvImpl((global::com.calranex.jtapi.extensions.CalranexHuntConnection)(CalranexHuntConnectionImpl)connectionImpl, num, num2, getCallPresentable(num4)));
				}
				else
				{
					connectionImpl = new ConnectionImpl(crq, crr, addressImpl, iCCNCall, 48, num4, num7 != 0, num5 != 0, num6 != 0);
					EventVector eventVector2 = crw;
					ConnCreatedEvImpl.EnsureLoaded();
					eventVector2.addElement(new ConnCreatedEvImpl(connectionImpl, num, num2, getCallPresentable(num4)));
				}
				if (crq.jtapiDebugTraceEnabled())
				{
					crq.jtapiDebugTrace("{ CcnCall=" + iCCNCall + " Connection=" + connectionImpl + ": creating new Connection for CCNCall }");
				}
				// Storage is chosen by the new connection's own I(), while the lookup above tested
				// the address's I(). cru entries get party info keyed by the supplied cCNCallID,
				// and crt entries get it keyed by the CCN call's own ID.
				if (connectionImpl.I())
				{
					cru.put((object)connectionImpl, (object)addressImpl);
					connectionImpl.addPartyInfo(calranexPartyInfo, cCNCallID);
				}
				else
				{
					crt.put((object)addressImpl, (object)connectionImpl);
					connectionImpl.addPartyInfo(calranexPartyInfo, iCCNCall.getCallID());
				}
			}
			else if (!connectionImpl.I() && global::java.lang.Object.instancehelper_equals((object)connectionImpl.getAddress(), (object)addressImpl))
			{
				// Reached only for an existing connection that fails I() and still has addressImpl
				// as its address. An existing cru connection skips this branch and is returned
				// unchanged, apart from the conference-chain step.
				recordCCNCall(iCCNCall, addressImpl, num3);
				connectionImpl.I(iCCNCall);
				// cqi is set only when cqi exists and the CCN call is not remote in use.
				if (crr.cqi != null && !iCCNCall.isRemoteInUse())
				{
					crr.cqi.set();
				}
				if (crq.jtapiDebugTraceEnabled())
				{
					crq.jtapiDebugTrace("{ Adding CCNCall " + iCCNCall + " to Connection:" + connectionImpl + " }");
				}
				// cys already holding this call ID means party info was added on an earlier call,
				// so repeated connectionFor calls for one CCN call add it only once.
				if (!connectionImpl.cys.containsValue((object)iCCNCall.getCallID()))
				{
					connectionImpl.addPartyInfo(calranexPartyInfo, iCCNCall.getCallID());
				}
			}
			// The conference-chain step runs for new and existing connections alike whenever the
			// address name passes isConferenceChainBridge; a null chain only produces a trace.
			if (isConferenceChainBridge(addressImpl.getName()))
			{
				CalranexConferenceChainImpl calranexConferenceChainImpl = crq.J().I(connectionImpl);
				if (calranexConferenceChainImpl != null)
				{
					calranexConferenceChainImpl.addConnection(connectionImpl);
					// The chain event goes into crw with the other queued events rather than being
					// delivered immediately.
					crw.addElement(new CalranexConferenceChainAddedEvImpl(calranexConferenceChainImpl, connectionImpl, num, num2));
				}
				else if (crq.jtapiDebugTraceEnabled())
				{
					crq.jtapiDebugTrace("{CCNCall=" + iCCNCall + ", Connection=" + connectionImpl + "} ERROR: Conference Chain on " + addressImpl.getName() + " is null?!");
				}
			}
			return connectionImpl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal global::com.calranex.jtapi.extensions.CalranexHuntConnection findHuntConnection(global::com.calranex.cti.client.ICCNCall iCCNCall)
		{
			// A hunt connection matches when its address name equals the call's unmodified called
			// party and getCallPtyInfoChg accepts the partitions. It also matches on the same test
			// using the unmodified calling party. The first match is returned. With no match, the
			// last hunt connection seen is returned, or null if there are none.
			global::javax.telephony.Connection[] connections = crr.getConnections();
			global::com.calranex.jtapi.extensions.CalranexHuntConnection calranexHuntConnection = null;
			for (int i = 0; i < connections.Length; i++)
			{
				if (connections[i] is global::com.calranex.jtapi.extensions.CalranexHuntConnection)
				{
					calranexHuntConnection = (global::com.calranex.jtapi.extensions.CalranexHuntConnection)connections[i];
					AddressImpl addressImpl = (AddressImpl)calranexHuntConnection.getAddress();
					string name = calranexHuntConnection.getAddress().getName();
					string partition = addressImpl.getPartition();
					string unModifiedCalledParty = iCCNCall.getCallInfo().getUnModifiedCalledParty();
					string partition2 = iCCNCall.getCallInfo().getCalledPartyDnInfo().getPartition();
					string unModifiedCallingParty = iCCNCall.getCallInfo().getUnModifiedCallingParty();
					string partition3 = iCCNCall.getCallInfo().getCallingPartyDnInfo().getPartition();
					if ((unModifiedCalledParty != null && global::java.lang.String.instancehelper_equals(unModifiedCalledParty, (object)name) && getCallPtyInfoChg(partition2, partition)) || (unModifiedCallingParty != null && global::java.lang.String.instancehelper_equals(unModifiedCallingParty, (object)name) && getCallPtyInfoChg(partition3, partition)))
					{
						return calranexHuntConnection;
					}
				}
			}
			return calranexHuntConnection;
		}

		internal bool isMultiParty()
		{
			return B;
		}

		internal bool isTransferring()
		{
			return cry;
		}

		internal bool isMerging()
		{
			return csa;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private AddressImpl sharedAddress(string text, int num)
		{
			// Sets D on crr.V only when V exists; the address from sharedAddress(num) is returned either way.
			if (crr.V != null)
			{
				crr.V.D = text;
			}
			return sharedAddress(num);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void setRemovingOrEndingMetaCode()
		{
			// Picks 131 while either crv or crt still holds at least one entry, and 132 once both
			// are empty; deliverQueuedEvents later resets either value to 129 after dispatch.
			if (crv.size() >= 1 || crt.size() >= 1)
			{
				crx = 131;
			}
			else
			{
				crx = 132;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private void updateCurrentCallInfo(JTAPICallInfo jTAPICallInfo, string text, string text2, string text3, string text4, string text5, string text6, AddressImpl addressImpl, int num, string text7, string text8, string text9, string text10, string text11, bool flag)
		{
			// flag decides which side addressImpl may stand in for. When true it is tried as the
			// calling party, and when false it is tried as the called party further down.
			int num2 = (flag ? 1 : 0);
			// The state is read once and gates every called-side update below. States 5 and 4
			// leave the called party untouched unless the reason is 11.
			int state = jTAPICallInfo.getCCNCallInfo().getCall().getState();
			AddressImpl addressImpl2 = null;
			if (num2 != 0 && global::java.lang.String.instancehelper_equals(addressImpl.getName(), (object)text) && getCallPtyInfoChg(addressImpl.getPartition(), jTAPICallInfo.getCallingPartyPartition()))
			{
				addressImpl2 = addressImpl;
				crr.B((global::javax.telephony.Address)addressImpl2, jTAPICallInfo.getCallingPartyPi(), jTAPICallInfo.getCallingPartyNamePi());
			}
			if (addressImpl2 == null)
			{
				if (text != null && global::java.lang.String.instancehelper_length(text) > 0)
				{
					// A calling pattern usage of 4 goes through huntListAddress only when hunt
					// lists are enabled; otherwise it falls to the num branch. Usage 3 forces type
					// 1. For example, usage 3 with num 2 calls partyAddress(text, partition, 1,
					// text2).
					if (jTAPICallInfo.getCCNCallInfo().getCgpnPatternUsage() == 4 && crq.getJTAPIProperties().getHuntListEnabled())
					{
						addressImpl2 = huntListAddress(text, jTAPICallInfo.getCallingPartyPartition());
					}
					else if (jTAPICallInfo.getCCNCallInfo().getCgpnPatternUsage() == 3)
					{
						addressImpl2 = partyAddress(text, jTAPICallInfo.getCallingPartyPartition(), 1, text2);
					}
					else
					{
						addressImpl2 = partyAddress(text, jTAPICallInfo.getCallingPartyPartition(), num, text2);
					}
					crr.B((global::javax.telephony.Address)addressImpl2, jTAPICallInfo.getCallingPartyPi(), jTAPICallInfo.getCallingPartyNamePi());
					addressImpl2.setDisplayName(text2);
				}
				else
				{
					// An empty or null calling number falls back to sharedAddress(0) so the calling address is
					// still set rather than left over from an earlier update.
					addressImpl2 = sharedAddress(0);
					crr.B((global::javax.telephony.Address)addressImpl2, jTAPICallInfo.getCallingPartyPi(), jTAPICallInfo.getCallingPartyNamePi());
				}
			}
			// The display name and Unicode names are applied even when addressImpl was reused as
			// the calling address above.
			crr.I(text2);
			crr.setCurrentCallingPartyUnicodeDisplayName(jTAPICallInfo.getCurrentCallingPartyUnicodeDisplayName());
			crr.setCurrentCallingPartyUnicodeDisplayNamelocale(jTAPICallInfo.getCurrentCallingPartyUnicodeDisplayNamelocale());
			CalranexUrlInfoImpl calranexUrlInfoImpl = null;
			// URL info is built only when an unmodified SIP URL is present; otherwise null is
			// passed into the party info.
			if (jTAPICallInfo.getCCNCallInfo() != null && jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo() != null && jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().unModifiedsipUrl != null)
			{
				calranexUrlInfoImpl = new CalranexUrlInfoImpl(jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().unModifiedsipUrl.host, jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().unModifiedsipUrl.user, jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().unModifiedsipUrl.port, jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().unModifiedsipUrl.transPortType, jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().unModifiedsipUrl.urlType);
			}
			// The party info is assembled from crr's getters after the setters above, so it
			// reflects the values just written.
			crr.setCurrentCallingPartyInfo(new CalranexPartyInfoImpl(calranexUrlInfoImpl, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().getVoiceMailBox(), jTAPICallInfo.getCCNCallInfo().getCallingPartyDnInfo().getNumberType()));
			// Example: state 4 with reason 11 still updates the called side, while state 4 with
			// any other reason keeps the previous called address, names and party info.
			if ((state != 5 && state != 4) || 11 == jTAPICallInfo.getReason())
			{
				AddressImpl addressImpl3 = null;
				if (num2 == 0 && global::java.lang.String.instancehelper_equals(addressImpl.getName(), (object)text3) && getCallPtyInfoChg(addressImpl.getPartition(), jTAPICallInfo.getCalledPartyPartition()))
				{
					addressImpl3 = addressImpl;
					crr.D((global::javax.telephony.Address)addressImpl3, jTAPICallInfo.getCalledPartyPi(), jTAPICallInfo.getCalledPartyNamePi());
				}
				if (addressImpl3 == null)
				{
					if (text3 != null && global::java.lang.String.instancehelper_length(text3) > 0)
					{
						// Mirrors the calling-side selection using the called pattern usage,
						// partition and display name text4.
						if (jTAPICallInfo.getCCNCallInfo().getCdpnPatternUsage() == 4 && crq.getJTAPIProperties().getHuntListEnabled())
						{
							addressImpl3 = huntListAddress(text3, jTAPICallInfo.getCalledPartyPartition());
						}
						else if (jTAPICallInfo.getCCNCallInfo().getCdpnPatternUsage() == 3)
						{
							addressImpl3 = partyAddress(text3, jTAPICallInfo.getCalledPartyPartition(), 1, text4);
						}
						else
						{
							addressImpl3 = partyAddress(text3, jTAPICallInfo.getCalledPartyPartition(), num, text4);
						}
						crr.D((global::javax.telephony.Address)addressImpl3, jTAPICallInfo.getCalledPartyPi(), jTAPICallInfo.getCalledPartyNamePi());
						addressImpl3.setDisplayName(text4);
					}
					else
					{
						addressImpl3 = sharedAddress(0);
						crr.D((global::javax.telephony.Address)addressImpl3, jTAPICallInfo.getCalledPartyPi(), jTAPICallInfo.getCalledPartyNamePi());
					}
				}
				crr.Z(text4);
				crr.setCurrentCalledPartyUnicodeDisplayName(jTAPICallInfo.getCurrentCalledPartyUnicodeDisplayName());
				crr.setCurrentCalledPartyUnicodeDisplayNamelocale(jTAPICallInfo.getCurrentCalledPartyUnicodeDisplayNamelocale());
				CalranexUrlInfoImpl calranexUrlInfoImpl2 = null;
				if (jTAPICallInfo.getCCNCallInfo() != null && jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo() != null && jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().unModifiedsipUrl != null)
				{
					calranexUrlInfoImpl2 = new CalranexUrlInfoImpl(jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().unModifiedsipUrl.host, jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().unModifiedsipUrl.user, jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().unModifiedsipUrl.port, jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().unModifiedsipUrl.transPortType, jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().unModifiedsipUrl.urlType);
				}
				crr.setCurrentCalledPartyInfo(new CalranexPartyInfoImpl(calranexUrlInfoImpl2, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().getVoiceMailBox(), jTAPICallInfo.getCCNCallInfo().getCalledPartyDnInfo().getNumberType()));
			}
			if (text5 != null && global::java.lang.String.instancehelper_length(text5) > 0)
			{
				// The type passed here is 1 when flag is set and num otherwise. The modified
				// called address below uses the opposite rule. With flag true and num 2, this side
				// gets 1 and the called side gets 2.
				AddressImpl addressImpl4 = partyAddress(text5, text7, (num2 != 0) ? 1 : num, text2);
				crr.I(addressImpl4);
			}
			else
			{
				AddressImpl addressImpl5 = sharedAddress(0);
				crr.I(addressImpl5);
			}
			if ((state != 5 && state != 4) || 11 == jTAPICallInfo.getReason())
			{
				if (text6 != null && global::java.lang.String.instancehelper_length(text6) > 0)
				{
					AddressImpl addressImpl6 = partyAddress(text6, text8, (num2 == 0) ? 1 : num, text4);
					// The trace fires only when the address changes, but setModifiedCalledAddress
					// runs in every case.
					if (!global::java.lang.Object.instancehelper_equals((object)addressImpl6, (object)crr.getModifiedCalledAddress()))
					{
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.updateCurrentCallInfo:updating modifiedCalledParty to " + text6);
					}
					crr.setModifiedCalledAddress(addressImpl6);
				}
				else
				{
					AddressImpl addressImpl7 = sharedAddress(0);
					crr.setModifiedCalledAddress(addressImpl7);
				}
			}
			// These last steps run regardless of state, after all party addresses have been
			// rewritten.
			crr.C(text11);
			updateLastRedirectedAddress(jTAPICallInfo);
			traceCurrentParties();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private AddressImpl resolveCalledAddress(string text, int num, string text2, JTAPICallInfo jTAPICallInfo)
		{
			// With a null or empty number, null is returned and crr is left unchanged.
			AddressImpl result = null;
			if (text != null && global::java.lang.String.instancehelper_length(text) > 0)
			{
				// Unlike updateCurrentCallInfo, usage 4 always goes to huntListAddress here; the
				// hunt-list property is checked inside that method instead.
				if (jTAPICallInfo.getCCNCallInfo().getCdpnPatternUsage() == 4)
				{
					result = huntListAddress(text, text2);
				}
				else
				{
					result = partyAddress(text, text2, num, jTAPICallInfo.getCalledPartyName());
				}
				crr.Z(result, true, true);
				updateCalledPartyDisplayNames(jTAPICallInfo);
				if (crq.jtapiImplDebugTraceEnabled())
				{
					crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange: CalledAddress was null, setting it to " + crr.getCalledAddress());
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AddressImpl huntListAddress(string text, string text2)
		{
			AddressImpl addressImpl;
			// When hunt lists are disabled, a type-1 party address is used. Either result is cast
			// to ExtraProviderAddress and inserted into crr as an external address.
			if (crq.getJTAPIProperties().getHuntListEnabled())
			{
				addressImpl = crq.Z(text, text2);
			}
			else
			{
				addressImpl = partyAddress(text, text2, 1);
			}
			crr.insertExternalAddress((ExtraProviderAddress)(object)addressImpl);
			return addressImpl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ConnectionImpl anyUnobservedConnection()
		{
			// Returns whichever key the enumeration yields first, so the choice among several
			// unobserved connections is not ordered.
			if (!cru.isEmpty())
			{
				global::java.util.Enumeration enumeration = cru.keys();
				if (enumeration.hasMoreElements())
				{
					return (ConnectionImpl)enumeration.nextElement();
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void deliverQueuedEvents()
		{
			// Precedence is csc, then cry, then csa, then crx. Only csc is cleared here, so cry
			// and csa keep overriding crx until they are reset elsewhere.
			lock (crw)
			{
				try
				{
					if (csc)
					{
						deliver(crw, 128);
						csc = false;
						crx = 129;
					}
					else if (cry)
					{
						deliver(crw, 134);
					}
					else if (csa)
					{
						deliver(crw, 133);
					}
					else
					{
						deliver(crw, crx);
						// After dispatch, crx returns to 129 only from 130, 136, 131 or 132; any
						// other value carries over to the next delivery.
						if (crx == 130 || crx == 136 || crx == 131 || crx == 132)
						{
							crx = 129;
						}
					}
				}
				finally
				{
					// The replacement happens in finally, so a throwing deliver still leaves an
					// empty queue, and events from that batch are not delivered again.
					crw = new EventVector();
				}
			}
		}
	}
}
