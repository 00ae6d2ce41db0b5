using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// A thin wrapper around the engine, so tests can replace it.
    /// </summary>
    public interface IEngineManager
    {
        void LogToEngine(LogLevel logLevel, string message);

        void Plan(LaunchAction action);

        /// <summary>
        /// hwndParent is the window handle that engine dialogs are parented to, such as elevation
        /// prompts.
        /// </summary>
        void Apply(nint hwndParent);

        /// <summary>
        /// Detach the configured application from the bundle and return control to the host.
        /// </summary>
        void Quit(int exitCode);

        void SetStringVariable(string variableName, string value);

        /// <summary>
        /// Reads a bundle variable by name, such as those named in Consts.
        /// </summary>
        string GetVariableString(string variableName);
    }
}
