/*
 * Sealed trace module type that adds nothing to TraceModuleImpl; CAPFClientMgr.OUT is an instance
 * of it.
 */
using System.Runtime.CompilerServices;
using com.calranex.services.tracing.implementation;
using IKVM.Attributes;

namespace com.calranex.services.CAPFClient.client
{
	public sealed class CAPFTraceModule : TraceModuleImpl
	{
	}
}
