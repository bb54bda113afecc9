/*
 * Fallback call-center service that never reports an active native call and only stores whether
 * call monitoring is enabled.
 */
using Chat.Core.Interfaces;

namespace Chat.Core.Services
{
  public class DefaultNativeCallCenterService : INativeCallCenterService
  {
    public bool IsNativeCallActive {
      get { 
        return false; 
      }
    }

    public bool IsNativeCallMonitorEnabled { 
      get; set; 
    }
  }
}
