using System;
using com.calranex.cti.client;

namespace com.calranex.cti.client
{
    /// <summary>
    /// Enumerated definition for CTI Feature call type.
    /// </summary>
    public interface CTIFEATURECALLTYPE
    {
        /// <summary>
        /// The values in these interfaces are C# constants, so the compiler copies them into every
        /// assembly that uses them. Changing one means rebuilding those callers as well.
        /// </summary>
        const int NoFeatureCall = 0;
        const int AdHocConferenceCall = 1;
        const int BargeCall = 2;
        const int BargedCall = 4;
        /// <summary>
        /// 121 is binary 1111001, and its lowest bit is AdHocConferenceCall's value. Tested as
        /// flags (121 &amp; 1 == 1), facCmc would match both, so these values are compared by
        /// equality.
        /// </summary>
        const int facCmc = 121;
    }

    /// <summary>
    /// Enumerated definition for CTI Media Connection mode.
    /// </summary>
    public interface CTIMEDIACONNECTIONMODE
    {
        const int NONE = 0;
        const int RECEIVE_ONLY = 1;
        const int TRANSMIT_ONLY = 2;
        /// <summary>
        /// TRANSMIT_AND_RECEIVE equals RECEIVE_ONLY | TRANSMIT_ONLY (1 | 2 = 3), and NONE at 0 has
        /// neither bit.
        /// </summary>
        const int TRANSMIT_AND_RECEIVE = 3;
    }

    /// <summary>
    /// Enumerated definition for CTI Media registration type.
    /// </summary>
    public interface CTIMEDIAREGISTRATION
    {
        /// <summary>
        /// At 0, NONE is what an unset int field or default(int) reads as.
        /// </summary>
        const int CTI_MEDIA_REGISTRATION_NONE = 0;
        const int CTI_MEDIA_REGISTRATION_STATIC = 1;
        const int CTI_MEDIA_REGISTRATION_DYNAMIC = 2;
        const int CTI_MEDIA_REGISTRATION_EXCLUSIVE = 3;
        const int CTI_MEDIA_REGISTRATION_INTERNAL_CM_MEDIA = 4;
        /// <summary>
        /// This is the only negative value here, outside the 0 to 4 range of the named registration
        /// types.
        /// </summary>
        const int CTI_MEDIA_REGISTRARION_UNKNOWN = -1;
    }

    /// <summary>
    /// Enumerated definition for CTI Pattern usage.
    /// Indicates type of pattern that has incoming call.
    /// </summary>
    public interface CTIPATTERNUSAGE
    {
        /// <summary>
        /// At 0, UNKNOWN is what an unset int field or default(int) reads as.
        /// </summary>
        const int UNKNOWN = 0;
        const int INTERCOM = 1;
        const int DEVICE = 2;
        const int CALLPARK = 3;
        const int HUNTPILOT = 4;
    }

    /// <summary>
    /// Enumerated definition for CTITone function.
    /// </summary>
    public interface CTITONE
    {
        const int SILENCE = 0;
        /// <summary>
        /// DTMF1 to DTMF9 equal their digit. A to D, star and pound follow as 10 to 15, which keeps
        /// all sixteen keypad tones within 0 to 15.
        /// </summary>
        const int DTMF1 = 1;
        const int DTMF2 = 2;
        const int DTMF3 = 3;
        const int DTMF4 = 4;
        const int DTMF5 = 5;
        const int DTMF6 = 6;
        const int DTMF7 = 7;
        const int DTMF8 = 8;
        const int DTMF9 = 9;
        /// <summary>
        /// DTMF0 has the same value as SILENCE, so a tone of 0 alone cannot tell which was meant. A
        /// C# switch also cannot list both as separate case labels.
        /// </summary>
        const int DTMF0 = 0;
        const int DTMFA = 10;
        const int DTMFB = 11;
        const int DTMFC = 12;
        const int DTMFD = 13;
        const int DTMFSTAR = 14;
        const int DTMFPOUND = 15;
        /// <summary>
        /// Tone values skip the ranges 16 to 32, 52 to 63, 71 to 79 and 107 to 126, so a value
        /// inside the 0 to 127 span is not always a named tone.
        /// </summary>
        const int INSIDEDIALTONE = 33;
        const int OUTSIDEDIALTONE = 34;
        const int LINEBUSYTONE = 35;
        const int ALERTINGTONE = 36;
        const int REORDERTONE = 37;
        const int RECORDERWARNINGTONE = 38;
        const int RECORDERDETECTEDTONE = 39;
        const int REVERTINGTONE = 40;
        const int RECEIVEROFFHOOKTONE = 41;
        const int PARTIALDIALTONE = 42;
        const int NOSUCHNUMBERTONE = 43;
        const int BUSYVERIFICATIONTONE = 44;
        const int CALLWAITINGTONE = 45;
        const int CONFIRMATIONTONE = 46;
        const int CAMPONINDICATIONTONE = 47;
        const int RECALLDIALTONE = 48;
        const int ZIPZIP = 49;
        const int ZIP = 50;
        const int BEEPBONK = 51;
        const int ADDCALLWAITING = 64;
        const int PRIORITYCALLWAIT = 65;
        const int RECALLDIAL = 66;
        const int BARGIN = 67;
        const int DISTINCTALERT = 68;
        const int PRIORITYALERT = 69;
        const int REMINDERRING = 70;
        const int MF1 = 80;
        const int MF2 = 81;
        const int MF3 = 82;
        const int MF4 = 83;
        const int MF5 = 84;
        const int MF6 = 85;
        const int MF7 = 86;
        const int MF8 = 87;
        const int MF9 = 88;
        /// <summary>
        /// MF0 follows MF9 rather than preceding MF1. The offset MF1 + d - 1 holds only for digits
        /// 1 to 9 (MF5 = 80 + 4 = 84), so zero needs its own case.
        /// </summary>
        const int MF0 = 89;
        const int MFKP1 = 90;
        const int MFST = 91;
        const int MFKP2 = 92;
        const int MFSTP = 93;
        const int MFST3P = 94;
        const int MILLIWATT = 95;
        const int MILLIWATTTEST = 96;
        const int HIGHTONE = 97;
        const int FLASHOVERRIDE = 98;
        const int FLASH = 99;
        const int PRIORITY = 100;
        const int IMMEDIATE = 101;
        const int PREAMPWARN = 102;
        const int FREQ_2105HZ = 103;
        const int FREQ_2600HZ = 104;
        const int FREQ_440HZ = 105;
        const int FREQ_300HZ = 106;
        const int NOTONE = 127;
        /// <summary>
        /// Every tone above is below MAX, the largest being NOTONE at 127, so an array of MAX
        /// entries indexed by tone value covers them all.
        /// </summary>
        const int MAX = 128;
    }

    /// <summary>
    /// Enumerated definition for CTI Tone changed filter bitmask.
    /// </summary>
    public interface CTITONECHANGEDFILTERBITMASK
    {
        const int CTITONECHANGEDFILTERBITMASK_NOEVENT = 0;
        /// <summary>
        /// FACCMC and CALLWAITING are single bits and combine with bitwise OR, e.g. 1 | 2 = 3.
        /// NOEVENT at 0 sets no bit.
        /// </summary>
        const int CTITONECHANGEDFILTERBITMASK_FACCMC = 1;
        const int CTITONECHANGEDFILTERBITMASK_CALLWAITING = 2;
        /// <summary>
        /// -1 has all 32 bits set, so this mask passes FACCMC, CALLWAITING and any other bit. For
        /// example, -1 &amp; 2 gives 2.
        /// </summary>
        const int CTITONECHANGEDFILTERBITMASK_ALLTONES = -1;
    }

    /// <summary>
    /// Utility class to view structures.
    /// </summary>
    public sealed class CTITrace : global::java.lang.Object
    {
        /// <summary>
        /// Decode a ICCNCall[] event type into a readable string format.
        /// </summary>
        /// <param name="callsEnum">The enumeration of calls.</param>
        /// <returns>readable string of the CALL details</returns>
        public static string parseCalls(global::java.util.Enumeration callsEnum)
        {
            if (callsEnum == null)
            {
                return "null";
            }
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer().append("[");
            while (callsEnum.hasMoreElements())
            {
                buffer.append(callToString((global::com.calranex.cti.client.ICCNCall)callsEnum.nextElement()));
                if (callsEnum.hasMoreElements())
                {
                    buffer.append(", ");
                }
            }
            return buffer.append("]").toString();
        }
        
        /// <summary>
        /// Decode a CCF hashtable into a readable string format.
        /// </summary>
        /// <param name="forwardInfo">The hashtable containing the responses from the getCallForwardInformation method.</param>
        /// <returns>readable string of the CCF details</returns>
        public static string parseForwardInfo(global::java.util.Hashtable forwardInfo)
        {
            if (forwardInfo == null)
            {
                return "null";
            }
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer().append("{");
            global::java.util.Enumeration keys = forwardInfo.keys();
            while (keys.hasMoreElements())
            {
                object key = keys.nextElement();
                object value = forwardInfo.get(key);
                buffer.append(key).append("=");
                if (value is global::com.calranex.cti.client.CCNCallForwardInformation[] array)
                {
                    buffer.append(callForwardInfoToString(array));
                }
                else if (value is global::com.calranex.cti.client.CCNCallForwardInformation info)
                {
                    buffer.append(callForwardInfoToString(info));
                }
                else
                {
                    buffer.append(value);
                }
                if (keys.hasMoreElements())
                {
                    buffer.append(", ");
                }
            }
            return buffer.append("}").toString();
        }
        
        /// <summary>
        /// Convert an origin value into a readable string.
        /// </summary>
        /// <param name="origin">The origin value.</param>
        /// <returns>Readable string of the origin</returns>
        public static string callOrigin(int origin)
        {
            return global::java.lang.String.valueOf(origin);
        }
        
        /// <summary>
        /// Convert a call reason value into a readable string.
        /// </summary>
        /// <param name="reason">The call reason.</param>
        /// <returns>Readable string of the call reason</returns>
        public static string callReason(int reason)
        {
            return global::java.lang.String.valueOf(reason);
        }
        
        /// <summary>
        /// Convert a CCNCallID into a readable string.
        /// </summary>
        /// <param name="callID">The call ID.</param>
        /// <returns>Readable string of the call ID</returns>
        public static string callIDToString(global::com.calranex.cti.client.CCNCallID callID)
        {
            if (callID == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("(").append(callID.getCallManagerID()).append(",").append(callID.getCallID()).append(")").toString();
        }
        
        /// <summary>
        /// Convert a CCNGlobalCallID into a readable string.
        /// </summary>
        /// <param name="globalCallID">The global call ID.</param>
        /// <returns>Readable string of the global call ID</returns>
        public static string globalCallIDToString(global::com.calranex.cti.client.CCNGlobalCallID globalCallID)
        {
            if (globalCallID == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("(").append(globalCallID.getCallManagerID()).append(",").append(globalCallID.getCallID()).append(")").toString();
        }
        
        /// <summary>
        /// Decode a destination type into a readable string.
        /// </summary>
        /// <param name="type">The destination type</param>
        /// <returns>Readable string of the destination type</returns>
        public static string destinationType(int type)
        {
            return constantName(typeof(DESTINATIONTYPE), type);
        }
        
        /// <summary>
        /// Convert the CCNParticipantInfo into a readable string.
        /// </summary>
        /// <param name="info">The CCN participant info.</param>
        /// <returns>Readable string containing CCN participant info</returns>
        public static string participantInfoToString(global::com.calranex.cti.client.CCNParticipantInfo info)
        {
            if (info == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("number=").append(info.number).append(" name=").append(info.name).append(" partition=").append(info.partition).append(" state=").append(callState(info.state)).toString();
        }
        
        /// <summary>
        /// Convert the call forward type to a readable string.
        /// </summary>
        /// <param name="type">The call forward type</param>
        /// <returns>Readable string of the call forward type</returns>
        public static string callForwardType(int type)
        {
            return global::java.lang.String.valueOf(type);
        }
        
        /// <summary>
        /// Decode the information structure from CCNCallForward class.
        /// </summary>
        /// <param name="info">The call forwarding information of type CCNCallForwardInformation.</param>
        /// <returns>A string of the recursive information</returns>
        public static string callForwardInfoToString(global::com.calranex.cti.client.CCNCallForwardInformation info)
        {
            if (info == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("type=").append(callForwardType(info.callForwardType)).append(" destination=").append(info.destination).toString();
        }
        
        /// <summary>
        /// Prevent direct instantiation of this class.
        /// </summary>
        private CTITrace()
        {
        }

        /// <summary>
        /// "INTERFACE.NAME" of the first constant of the interface that has the value, else the
        /// value as a number.
        /// </summary>
        private static string constantName(global::System.Type constants, int value)
        {
            foreach (global::System.Reflection.FieldInfo field in constants.GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static))
            {
                if (field.IsLiteral && field.FieldType == typeof(int) && (int)field.GetRawConstantValue() == value)
                {
                    return constants.Name + "." + field.Name;
                }
            }
            return global::java.lang.String.valueOf(value);
        }
        
        /// <summary>
        /// Decode device mode into a readable string.
        /// </summary>
        /// <param name="mode">The device mode.</param>
        /// <returns>Readable string</returns>
        public static string deviceMode(int mode)
        {
            return constantName(typeof(DEVICEMODE), mode);
        }
        
        /// <summary>
        /// Decode Feature Button into a readable string.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <returns>Readable string of the button</returns>
        public static string featureButton(int button)
        {
            return constantName(typeof(STIMULUSBUTTON), button);
        }
        
        /// <summary>
        /// Converts the Lamp mode into a readable string.
        /// </summary>
        /// <param name="mode">The lamp mode.</param>
        /// <returns>Readable string for the lamp mode.</returns>
        public static string lampMode(int mode)
        {
            return global::java.lang.String.valueOf(mode);
        }
        
        /// <summary>
        /// Converts the ringer status into a readable string.
        /// </summary>
        /// <param name="mode">The ring mode.</param>
        /// <returns>Readable string for ring mode.</returns>
        public static string ringMode(int mode)
        {
            return constantName(typeof(RINGMODE), mode);
        }
        
        /// <summary>
        /// Convert a call state mode into a readable string.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>Readable string of the call state.</returns>
        public static string callState(int state)
        {
            return constantName(typeof(CALLSTATE), state);
        }
        
        /// <summary>
        /// Convert a call state cause into a readable string.
        /// </summary>
        /// <param name="cause">The cause.</param>
        /// <returns>Readable string of the call state cause</returns>
        public static string callStateCause(int cause)
        {
            return global::java.lang.String.valueOf(cause);
        }
        
        /// <summary>
        /// Convert the park state into a readable string.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns>Readable string for the park state.</returns>
        public static string parkState(int mode)
        {
            return constantName(typeof(PARKSTATUS), mode);
        }
        
        /// <summary>
        /// Decode a CCNLineInfo into a readable string format.
        /// </summary>
        /// <param name="info">The Object CCNLineInfo.</param>
        /// <returns>readable string containing the line info</returns>
        public static string decodeLineInfo(global::com.calranex.cti.client.ICCNLineInfo info)
        {
            if (info == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("name=").append(info.getName()).append(" partition=").append(info.getPartition()).toString();
        }
        
        /// <summary>
        /// Decode Call Info into a readable string format.
        /// </summary>
        /// <param name="info">The Call info.</param>
        /// <returns>readable string containing the Call Info</returns>
        public static string decodeCallInfo(global::com.calranex.cti.client.ICCNCallInfo info)
        {
            if (info == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("callingParty=").append(info.getCallingParty()).append(" calledParty=").append(info.getCalledParty()).append(" origin=").append(callOrigin(info.getOrigin())).append(" reason=").append(callReason(info.getReason())).toString();
        }
        
        /// <summary>
        /// Convert the call into a readable string.
        /// </summary>
        /// <param name="call">The CCN call.</param>
        /// <returns>Readable string containing call details</returns>
        public static string callToString(global::com.calranex.cti.client.ICCNCall call)
        {
            if (call == null)
            {
                return "null";
            }
            return new global::java.lang.StringBuffer().append("callID=").append(callIDToString(call.getCallID())).append(" globalCallID=").append(globalCallIDToString(call.getGlobalCallID())).append(" state=").append(callState(call.getState())).append(" destination=").append(destinationType(call.getDestinationType())).toString();
        }
        
        /// <summary>
        /// Convert the participant info array into a readable string.
        /// </summary>
        /// <param name="info">The CCN participant info array</param>
        /// <returns>Readable string containing CCN participant info</returns>
        public static string participantInfoToString(global::com.calranex.cti.client.CCNParticipantInfo[] info)
        {
            if (info == null)
            {
                return "null";
            }
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer().append("[");
            for (int i = 0; i < info.Length; i++)
            {
                buffer.append(i == 0 ? "" : ", ").append(participantInfoToString(info[i]));
            }
            return buffer.append("]").toString();
        }
        
        /// <summary>
        /// Decode the information from an array of CCNCallForwardInformation instances.
        /// </summary>
        /// <param name="info">An array of CCNCallForwardInformation objects.</param>
        /// <returns>A string containing the information</returns>
        public static string callForwardInfoToString(global::com.calranex.cti.client.CCNCallForwardInformation[] info)
        {
            if (info == null)
            {
                return "null";
            }
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer().append("[");
            for (int i = 0; i < info.Length; i++)
            {
                buffer.append(i == 0 ? "" : ", ").append(callForwardInfoToString(info[i]));
            }
            return buffer.append("]").toString();
        }
        
        /// <summary>
        /// Convert a tone value into a readable string.
        /// </summary>
        /// <param name="tone">The tone value to process.</param>
        /// <returns>Readable string of tone.</returns>
        public static string tone(int tone)
        {
            // Only values below MAX are tones; MAX itself names none.
            return tone >= 0 && tone < CTITONE.MAX ? constantName(typeof(CTITONE), tone) : global::java.lang.String.valueOf(tone);
        }
        
        /// <summary>
        /// This function returns a CTI specific feature ID as a string.
        /// </summary>
        /// <param name="featureID">The feature ID.</param>
        public static string featureID(int featureID)
        {
            return global::java.lang.String.valueOf(featureID);
        }
        
        /// <summary>
        /// This function returns a CTI specific type of code required as a string.
        /// </summary>
        /// <param name="whichCodeRequired">Which code is required.</param>
        public static string whichCodeRequired(int whichCodeRequired)
        {
            return constantName(typeof(CTICODEREQUIRED), whichCodeRequired);
        }
        
        /// <summary>
        /// This function returns a CTI specific recording configuration as a string.
        /// </summary>
        /// <param name="recordingConfig">The recording configuration.</param>
        public static string recordConfig(int recordingConfig)
        {
            return constantName(typeof(RECORDCONFIG), recordingConfig);
        }
    }
}
