using System;
using WixToolset.BootstrapperApplicationApi;
using Bootstrapper.Shared.Services;

namespace Bootstrapper.Services;

/// <summary>
/// Thin pass-through to the Burn engine, so callers can depend on IEngineManager instead of
/// IEngine.
/// </summary>
public class EngineManager(IEngine engine) : IEngineManager
{
    /// <summary>
    /// Logs a message to the Burn engine.
    /// </summary>
    public void LogToEngine(LogLevel logLevel, string message)
    {
        engine.Log(logLevel, message);
    }

    /// <summary>
    /// Plans the installation or uninstallation of the bundle.
    /// </summary>
    public void Plan(LaunchAction action)
    {
        engine.Plan(action);
    }

    /// <summary>
    /// Applies the planned actions to the system.
    /// </summary>
    public void Apply(IntPtr hwndParent)
    {
        engine.Apply(hwndParent);
    }
    
    /// <summary>
    /// Instructs the engine to quit the bootstrapper application.
    /// </summary>
    /// <param name="exitCode">The exit code to return.</param>
    public void Quit(int exitCode)
    {
        engine.Quit(exitCode);
    }

    /// <summary>
    /// Sets a string variable within the Burn engine.
    /// </summary>
    /// <param name="variableName">The name of the variable.</param>
    /// <param name="value">The value to set.</param>
    public void SetStringVariable(string variableName, string value)
    {
        // The third argument marks the value as formatted.
        engine.SetVariableString(variableName, value, true);
    }

    /// <summary>
    /// Gets the string value of a string variable from the Burn engine.
    /// Note: This does *not* provide a way to get all variables.
    /// </summary>
    /// <param name="variableName">The name of the variable.</param>
    /// <returns>The variable's value, or an empty string if not found.</returns>
    public string GetVariableString(string variableName)
    {
        return engine.GetVariableString(variableName) ?? string.Empty;
    }
}
