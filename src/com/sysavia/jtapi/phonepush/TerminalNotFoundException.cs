/*
 * Thrown by JTAPIWorker.getTerminal when no provider returned or could create a terminal for the
 * credential's phone name. It derives from java.lang.Exception rather than JTAPITimeOutException,
 * so it keeps no credential, only the phone name inside its message.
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
	internal sealed class TerminalNotFoundException : java.lang.Exception
	{
		
		[LineNumberTable(new byte[]
		{
			31, 127, 13
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TerminalNotFoundException(JTAPICredential cred) : base(new StringBuilder().append("The terminal \"").append(cred.getPhoneName()).append("\" is not found in the provider's domain.").toString())
		{
		}
		
		[HideFromJava]
		protected TerminalNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
	}
}
