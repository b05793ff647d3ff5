/*
 * Signals that a monitored address did not reach in-service state in time, building the whole
 * message from the address name and a timeout given in milliseconds. Unlike its siblings it
 * derives directly from java.lang.Exception and carries no credential.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using cli = System;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.telephony;
using java.io;
using java.lang;
using java.util;

namespace com.sysavia.jtapi.phonepush
{
	[Serializable]
	[SourceFile("JTAPITimeOutException.java")]
	internal sealed class AddressTimedOutException : java.lang.Exception
	{
		
		/// <summary>
		/// Integer division truncates the timeout, so 10000 reads as 10 seconds and 2500 as 2.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			54, 127, 35
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddressTimedOutException(Address addr, int timeout) : base(new StringBuilder().append("Timeout occured: The monitored address DN \"").append(addr.getName()).append("\" did not enter in-service state after ").append(timeout / 1000).append(" seconds.").toString())
		{
		}
		
		[HideFromJava]
		protected AddressTimedOutException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
	}
}
