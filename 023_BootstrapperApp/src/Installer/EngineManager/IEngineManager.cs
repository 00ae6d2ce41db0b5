/*
 * Wraps the WiX engine's logging, planning and applying, with Apply taking a parent window handle.
 */
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Installer.EngineManager;

public interface IEngineManager
{
    void LogToEngine(LogLevel logLevel, string message);
    void Plan(LaunchAction action);
    void Apply(IntPtr hwndParent);
}
