/*
 * Thrown by JTAPIWorker.getTerminal when the found terminal did not reach in-service state within
 * the credential's timeout; the terminal has already been released by then.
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
	internal sealed class TerminalServiceTimedOutException : JTAPITimeOutException
	{
		
		/// <summary>
		/// The state is the value read before waiting; a 10000 timeout reads "after 10 seconds."
		/// followed by that state in parentheses.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			19, 127, 29, 127,
			7
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TerminalServiceTimedOutException(JTAPICredential cred, int state) : base(cred, new StringBuilder().append("The terminal \"").append(cred.getPhoneName()).append("\" did not enter in-service state after ").append(cred.getTimeout() / 1000).append(" seconds.").append(" (Current state: ").append(state).append(")").toString())
		{
		}
		
		[HideFromJava]
		protected TerminalServiceTimedOutException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
	}
}
