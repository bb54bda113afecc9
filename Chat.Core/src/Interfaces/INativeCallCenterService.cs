/*
 * Declares a read-only native call flag and a settable monitor switch.
 */
namespace Chat.Core.Interfaces
{
    public interface INativeCallCenterService
    {
        bool IsNativeCallActive { get; }

        bool IsNativeCallMonitorEnabled { get; set; }
    }
}
