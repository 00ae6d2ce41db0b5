// Stand-in for Infragistics.Windows.DockManager: XamDockManager and its panes. Plain containers:
// panes are laid out as ordinary content and items, without docking.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.DockManager
{
    public enum InitialPaneLocation
    {
        DockedLeft,
        DockedRight,
        DockedBottom
    }

    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty =
            DependencyProperty.RegisterAttached("InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager),
                new PropertyMetadata(InitialPaneLocation.DockedLeft));

        public ObservableCollection<SplitPane> Panes { get; } = new ObservableCollection<SplitPane>();

        public static InitialPaneLocation GetInitialLocation(DependencyObject d)
        {
            return (InitialPaneLocation)d.GetValue(InitialLocationProperty);
        }

        public static void SetInitialLocation(DependencyObject d, InitialPaneLocation value)
        {
            d.SetValue(InitialLocationProperty, value);
        }
    }

    public class SplitPane : ItemsControl
    {
    }

    public class TabGroupPane : TabControl
    {
    }

    public class ContentPane : HeaderedContentControl
    {
    }

    /// <summary>The tab that shows a content pane in a tab group.</summary>
    public class PaneTabItem : TabItem
    {
        public ContentPane Pane => Content as ContentPane;
    }
}
