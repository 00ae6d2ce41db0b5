// Stand-in for CefSharp.Wpf: ChromiumWebBrowser and CefSettings. Plain: the control shows nothing,
// loads no page and runs no script.
using System;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : ContentControl
    {
        public bool IsLoading { get; private set; }

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public void Load(string url)
        {
        }

        public void ExecuteScriptAsync(string script)
        {
        }
    }
}
