/*
 * Forwards logging, planning and applying unchanged to the WiX engine it receives, so callers
 * depend on IEngineManager instead of IEngine.
 */
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Installer.EngineManager;

public class EngineManager(IEngine engine) : IEngineManager
{
    private readonly IEngine _engine = engine;
    public void LogToEngine(LogLevel logLevel, string message)
    {
        _engine.Log(logLevel, message);
    }
    public void Plan(LaunchAction action)
    {
        _engine.Plan(action);
    }
    public void Apply(nint hwndParent)
    {
        _engine.Apply(hwndParent);
    }
}
