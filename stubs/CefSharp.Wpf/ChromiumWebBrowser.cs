// Stand-in for CefSharp.Wpf: ChromiumWebBrowser and CefSettings. Plain: the control shows nothing,
// loads no page (its Address is only kept) and runs no script.
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : ContentControl
    {
        public static readonly DependencyProperty AddressProperty =
            DependencyProperty.Register(nameof(Address), typeof(string), typeof(ChromiumWebBrowser));

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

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
