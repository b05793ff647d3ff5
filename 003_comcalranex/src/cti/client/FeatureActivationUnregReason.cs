using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.calranex.cti.client;
using Serializable = System.SerializableAttribute;

namespace com.calranex.cti.client {
  /// <summary>
  /// Feature registration outcome codes: 0 is success, 1 to 4 name failures; const values are
  /// compiled into callers.
  /// </summary>
  public class FeatureActivationUnregReason : java.lang.Object
  {
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable((ushort) 3)]
    public FeatureActivationUnregReason()
    {
    }
    
    
    public const int REGISTER_FEAT_ACT_NO_ERROR = 0;
    
    
    public const int REGISTER_FEAT_ACT_TABLE_FULL = 1;
    
    
    public const int REGISTER_FEAT_ACT_UNKNOWN_MANAGER = 2;
    
    
    public const int REGISTER_FEAT_ACT_ALREADY_REGISTERED = 3;
    
    
    public const int REGISTER_FEAT_ACT_UNRECOGNIZED_MANAGER = 4;
  }
}
