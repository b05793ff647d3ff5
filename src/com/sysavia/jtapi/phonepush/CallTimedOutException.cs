/*
 * Reports a monitored call on a terminal that did not reach in-service state within the
 * credential's timeout. It passes the credential and a finished message to JTAPITimeOutException,
 * so getCredential still returns that credential.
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
	internal sealed class CallTimedOutException : JTAPITimeOutException
	{
		
		/// <summary>
		/// The raw state number is appended as given; a 10000 timeout with state 2 ends the message
		/// with "after 10 seconds. (Current state: 2)".
		/// </summary>
		[LineNumberTable(new byte[]
		{
			42, 127, 29, 127,
			7
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CallTimedOutException(JTAPICredential cred, int state) : base(cred, new StringBuilder().append("The monitored call on terminal \"").append(cred.getPhoneName()).append("\" did not enter in-service state after ").append(cred.getTimeout() / 1000).append(" seconds.").append(" (Current state: ").append(state).append(")").toString())
		{
		}
		
		[HideFromJava]
		protected CallTimedOutException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
	}
}
