// Stand-in for the WiX engine as the bootstrapper application sees it: IEngine and a plain engine
// that keeps variables in memory, writes its log to the console and records the exit code. It
// detects, plans and applies nothing, so no callbacks follow Detect, Plan or Apply.
using System;
using System.Collections.Generic;

namespace WixToolset.BootstrapperApplicationApi
{
    public interface IEngine
    {
        void Log(LogLevel level, string message);
        void Detect();
        void Plan(LaunchAction action);
        void Apply(IntPtr hwndParent);
        void Quit(int exitCode);
        bool ContainsVariable(string name);
        string GetVariableString(string name);
        void SetVariableString(string name, string value, bool formatted);
        void CloseSplashScreen();
    }

    public class StandInEngine : IEngine
    {
        private readonly Dictionary<string, string> _variables = new Dictionary<string, string>();

        /// <summary>The code the application last quit with; null until it quits.</summary>
        public int? ExitCode { get; private set; }

        public void Log(LogLevel level, string message) => Console.WriteLine($"[{level}] {message}");

        public void Detect() => Log(LogLevel.Verbose, "Stand-in engine: Detect requested.");

        public void Plan(LaunchAction action) => Log(LogLevel.Verbose, $"Stand-in engine: Plan({action}) requested.");

        public void Apply(IntPtr hwndParent) => Log(LogLevel.Verbose, "Stand-in engine: Apply requested.");

        public void Quit(int exitCode) => ExitCode = exitCode;

        public bool ContainsVariable(string name) => _variables.ContainsKey(name);

        /// <summary>An unknown variable reads as null.</summary>
        public string GetVariableString(string name) => _variables.TryGetValue(name, out var value) ? value : null;

        public void SetVariableString(string name, string value, bool formatted) => _variables[name] = value;

        public void CloseSplashScreen() { }
    }
}
