/*
 * Base for the timeout errors that keep the JTAPICredential involved, so a handler can read the
 * server, phone and timeout through getCredential. Subclasses supply their own text through the
 * second constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.telephony;

namespace com.sysavia.jtapi.phonepush
{
	[Serializable]
	internal class JTAPITimeOutException : java.lang.Exception
	{
		
		/// <summary>
		/// The default message names the server and gives the timeout in whole seconds, so 5000
		/// reads "did not respond after 5 seconds.".
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 156, 127, 40,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JTAPITimeOutException(JTAPICredential cred) : base(new java.lang.StringBuilder().append("The JTAPI peer specified by \"").append(cred.getServerName()).append("\" did not respond after ").append(cred.getTimeout() / 1000).append(" seconds.").toString())
		{
			this.cred = cred;
		}
		
		[LineNumberTable(new byte[]
		{
			159, 161, 105,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JTAPITimeOutException(JTAPICredential cred, string message) : base(message)
		{
			this.cred = cred;
		}
		
		public virtual JTAPICredential getCredential()
		{
			return cred;
		}
		
		[HideFromJava]
		protected JTAPITimeOutException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private JTAPICredential cred;
		
		private const long serialVersionUID = 1L;
	}
}
