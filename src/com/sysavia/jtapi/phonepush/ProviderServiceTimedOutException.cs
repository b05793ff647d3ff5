/*
 * Thrown by JTAPIWorker.getProviders when none of the credential's providers reached in-service
 * state within the timeout; the credential stays available through getCredential.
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
	internal sealed class ProviderServiceTimedOutException : JTAPITimeOutException
	{
		
		/// <summary>
		/// The server name is quoted and the timeout truncated to whole seconds, so 7999 reads as
		/// 7.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			8, 127, 41
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProviderServiceTimedOutException(JTAPICredential cred) : base(cred, new StringBuilder().append("All the JTAPI providers in \"").append(cred.getServerName()).append("\" did not enter in-service state after ").append(cred.getTimeout() / 1000).append(" seconds.").toString())
		{
		}
		
		[HideFromJava]
		protected ProviderServiceTimedOutException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
	}
}
