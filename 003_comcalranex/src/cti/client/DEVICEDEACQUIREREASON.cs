using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.calranex.cti.client;
using Serializable = System.SerializableAttribute;

namespace com.calranex.cti.client {
  /// <summary>
  /// Device release reason codes; const values are compiled into callers, so renumbering means
  /// rebuilding them.
  /// </summary>
  public class DEVICEDEACQUIREREASON : java.lang.Object
  {
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable((ushort) 4)]
    public DEVICEDEACQUIREREASON()
    {
    }
    
    
    public const int UNKNOWN = 0;
    
    
    public const int DEVICEDELETED = 1;
  }
}
