using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.calranex.jtapi;
using java.lang;

// Token: 0x0200000B RID: 11
public class DefaultJtapiPeer : CalranexJtapiPeerImpl
{
	// Token: 0x06000035 RID: 53
	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable((ushort)2)]
	public DefaultJtapiPeer()
	{
	}
}
