using System;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.HelpWindowBrowser
{
    /// <summary>
    /// Window that hosts a browser for the help pages; once closed it reports IsClosed and cannot be
    /// shown again.
    /// </summary>
    public class RMHelpWindow : Window
    {
        private readonly WebBrowser _browser = new WebBrowser();

        public RMHelpWindow()
        {
            Width = 900;
            Height = 700;
            Content = _browser;
        }

        public bool IsClosed { get; private set; }

        public void Go(string url)
        {
            _browser.Navigate(new Uri(url, UriKind.RelativeOrAbsolute));
        }

        protected override void OnClosed(EventArgs e)
        {
            IsClosed = true;
            base.OnClosed(e);
        }
    }
}
