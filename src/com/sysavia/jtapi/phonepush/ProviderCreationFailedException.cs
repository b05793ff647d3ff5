/*
 * Reports that no JTAPI provider could be created on the credential's servers, folding a map of
 * per-key error texts into one message. The static helper flattens the map before the base
 * constructor runs, and the result goes to JTAPITimeOutException together with the credential.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using cli = System;
using IKVM.Attributes;
using IKVM.Runtime;
using com.sysavia.jtapi.phonepush;
using java.io;
using java.lang;
using java.util;

namespace com.sysavia.jtapi.phonepush
{
	[Serializable]
	[SourceFile("JTAPITimeOutException.java")]
	internal sealed class ProviderCreationFailedException : JTAPITimeOutException
	{
		
		[LineNumberTable(new byte[]
		{
			159, 185, 102, 122,
			63, 29, 168
		})]
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)Ljava/lang/String;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string getAggregatedErrorMsg(HashMap errMsgMap)
		{
			// Each entry is appended as key, ": ", value and a newline in HashMap iteration order,
			// which is not fixed; {"s1" -> "refused"} gives "s1: refused\n" and an empty map gives
			// an empty string.
			string text = "";
			Iterator iterator = errMsgMap.keySet().iterator();
			while (iterator.hasNext())
			{
				string text2 = (string)iterator.next();
				text = new StringBuilder().append(java.lang.String.valueOf(text)).append(text2).append(": ").append((string)errMsgMap.get(text2)).append("\n").toString();
			}
			return text;
		}
		
		/// <summary>
		/// The aggregated text sits in parentheses after the timeout in whole seconds, so 3000
		/// gives "3 seconds. (...)".
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 179, 119, 127,
			6, 127, 2
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lcom/sysavia/jtapi/phonepush/JTAPICredential;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		public ProviderCreationFailedException(JTAPICredential cred, HashMap errMsgMap) : base(cred, new StringBuilder().append("Attempted to create JTAPI provider on ").append(cred.getServerName()).append(" but there are no response after ").append(cred.getTimeout() / 1000).append(" seconds. (").append(ProviderCreationFailedException.getAggregatedErrorMsg(errMsgMap)).append(") \n\nMake sure that the CTI Manager service is running on the servers specified.").toString())
		{
		}
		
		[HideFromJava]
		protected ProviderCreationFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
	}
}
