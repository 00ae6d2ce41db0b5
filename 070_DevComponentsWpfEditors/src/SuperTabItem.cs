using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Tab of the SuperTabControl; raises HeaderChanged so the tab panel redraws.
    /// </summary>
    [DesignTimeVisible(false)]
    public class SuperTabItem : TabItem
    {
        public static readonly RoutedEvent HeaderChangedEvent = EventManager.RegisterRoutedEvent("HeaderChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SuperTabItem));

        /// <summary>
        /// Occurs when the header of the tab changes.
        /// </summary>
        public event RoutedEventHandler HeaderChanged { add { AddHandler(HeaderChangedEvent, value); } remove { RemoveHandler(HeaderChangedEvent, value); } }

        protected override void OnHeaderChanged(object oldHeader, object newHeader)
        {
            base.OnHeaderChanged(oldHeader, newHeader);
            RaiseEvent(new RoutedEventArgs(HeaderChangedEvent, this));
        }
    }
}
