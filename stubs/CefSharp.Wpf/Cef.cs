// Stand-in for CefSharp's CefSharp namespace: Cef, CefRuntime, CefSettings, LogSeverity, the
// browser and frame interfaces and LoadingStateChangedEventArgs. Plain: there is no browser engine.
using System;
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        /// <summary>
        /// Returns true without starting anything; CefSharp's Cef.Initialize starts the CEF browser
        /// process and reports whether that worked.
        /// </summary>
        public static bool Initialize(CefSettingsBase settings, bool performDependencyCheck)
        {
            return true;
        }
    }

    public static class CefRuntime
    {
        public static void SubscribeAnyCpuAssemblyResolver()
        {
        }
    }

    public enum LogSeverity
    {
        Default,
        Disable
    }

    public abstract class CefSettingsBase
    {
        public string CachePath { get; set; }

        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();

        public LogSeverity LogSeverity { get; set; }
    }

    public interface IFrame
    {
        string Url { get; }
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(IBrowser browser, bool isLoading)
        {
            Browser = browser;
            IsLoading = isLoading;
        }

        public IBrowser Browser { get; }

        public bool IsLoading { get; }
    }
}
