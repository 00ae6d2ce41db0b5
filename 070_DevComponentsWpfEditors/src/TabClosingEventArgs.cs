using System.Windows;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Event data for a tab that is about to close; setting Cancel keeps it open.
    /// </summary>
    public class TabClosingRoutedEventArgs : RoutedEventArgs
    {
        public TabClosingRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        /// <summary>
        /// Gets or sets whether the tab stays open.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
