/*
 * Checks how CTITrace renders calls, participants, forwarding tables and numeric codes as text. A
 * code that matches a named constant prints as GROUP.NAME, any other code prints as its bare
 * number, and a null call or global call ID prints as null. A fake call with fixed IDs feeds the
 * call-list decoder, so every expected string can be written out in full.
 */
using com.calranex.cti.client;
using Xunit;

namespace Calranex.Tests
{
	public class CTITraceTests
	{
		/// <summary>
		/// The expected call text shows only the call ID, global call ID, state and destination
		/// type; the other members just return fixed values.
		/// </summary>
		private sealed class Call : ICCNCall
		{
			public CCNCallID getCallID() { return new CCNCallID(1, 42); }
			public CCNGlobalCallID getGlobalCallID() { return new CCNGlobalCallID(1, 7); }
			/// <summary>
			/// State 2 prints as CALLSTATE.OFFERING in the expected string.
			/// </summary>
			public int getState() { return 2; }
			public int getDestinationType() { return DESTINATIONTYPE.EXTERNAL; }
			public ICCNLine getLine() { return null; }
			public string getDeviceName() { return null; }
			public void setGlobalCallID(CCNGlobalCallID globalCallID) { }
			public ICCNCallInfo getCallInfo() { return null; }
			public int getCallSelectStatus() { return 0; }
			public bool isPrivacyOn() { return false; }
			public bool isRemoteInUse() { return false; }
			public int getDestinationCallManagerID() { return 0; }
			public int getCtiCallType() { return 0; }
			public byte[] getUserData() { return null; }
			public void Answer() { }
			public void Drop() { }
		}

		[Fact]
		public void DecodersNameValuesByTheirConstants()
		{
			com.calranex.cti.util.VectorLight calls = new com.calranex.cti.util.VectorLight();
			calls.addElement(new Call());
			calls.addElement(new Call());
			string call = "callID=(1,42) globalCallID=(1,7) state=CALLSTATE.OFFERING destination=DESTINATIONTYPE.EXTERNAL";
			// Two identical calls give their two texts joined by a comma and a space inside
			// brackets.
			Assert.Equal("[" + call + ", " + call + "]", CTITrace.parseCalls(calls.enumerate()));
			Assert.Equal("DEVICEMODE.THIRDPARTY", CTITrace.deviceMode(DEVICEMODE.THIRDPARTY));
			Assert.Equal("STIMULUSBUTTON.GENERICAPPB1", CTITrace.featureButton(33));
			Assert.Equal("RINGMODE.OUTSIDERING", CTITrace.ringMode(3));
			Assert.Equal("PARKSTATUS.RETRIEVED", CTITrace.parkState(4));
			Assert.Equal("CTITONE.MF0", CTITrace.tone(89));
			Assert.Equal("RECORDCONFIG.DEVICEBASED", CTITrace.recordConfig(3));
			Assert.Equal("CTICODEREQUIRED.FAC_CMC_REQUIRED", CTITrace.whichCodeRequired(2));
			CCNParticipantInfo party = new CCNParticipantInfo { number = "1001", name = "Ann", partition = "P1", state = 8 };
			// State 8 reads as CALLSTATE.CONNECTED, and the null array entry prints as null rather
			// than failing.
			Assert.Equal("[number=1001 name=Ann partition=P1 state=CALLSTATE.CONNECTED, null]", CTITrace.participantInfoToString(new[] { party, null }));
			java.util.Hashtable forwards = new java.util.Hashtable();
			forwards.put("1001", new[] { new CCNCallForwardInformation { callForwardType = 1, destination = "2002" } });
			// The table prints as {key=[entries]}, with the forward type left as the plain number
			// 1.
			Assert.Equal("{1001=[type=1 destination=2002]}", CTITrace.parseForwardInfo(forwards));
		}

		[Fact]
		public void ValuesWithoutANameReadAsNumbers()
		{
			Assert.Equal("99", CTITrace.destinationType(99));
			Assert.Equal("-1", CTITrace.recordConfig(-1));
			// 0 is both SILENCE and DTMF0; MAX bounds the tones and is none itself.
			Assert.Equal("CTITONE.SILENCE", CTITrace.tone(0));
			Assert.Equal("128", CTITrace.tone(CTITONE.MAX));
			Assert.Equal("20", CTITrace.tone(20));
			// State 7 has no CALLSTATE name, so it reads as 7.
			Assert.Equal("7", CTITrace.callState(7));
			Assert.Equal("null", CTITrace.callToString(null));
			Assert.Equal("null", CTITrace.globalCallIDToString(null));
		}
	}
}
