/*
 * Breadcrumb control that shows a bound collection of string key/value pairs in an items control.
 * Setting PathSections rebinds the bar, and later changes to that collection refresh its items.
 * Clicking a hyperlink whose Tag holds a pair first raises the bubbling SectionClick routed event,
 * then executes the optional Command. Both receive the pair's key.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for RMPathNavigator.xaml
    /// </summary>
    public partial class RMPathNavigator : UserControl
    {
        public RMPathNavigator()
        {
            this.InitializeComponent();
        }

        // Using a DependencyProperty as the backing store for PathSections. This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PathSectionsProperty =
            DependencyProperty.Register(
            "PathSections",
            typeof(ObservableCollection<KeyValuePair<string, string>>),
            typeof(RMPathNavigator),
            new UIPropertyMetadata(DataSourcePropertyChanged));

        public ObservableCollection<KeyValuePair<string, string>> PathSections
        {
            get
            {
                return (ObservableCollection<KeyValuePair<string, string>>)GetValue(RMPathNavigator.PathSectionsProperty);
            }

            set
            {
                SetValue(RMPathNavigator.PathSectionsProperty, value);
            }
        }

        /// <summary>
        /// Runs on every change of PathSections, including when it is set back to null.
        /// </summary>
        private static void DataSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RMPathNavigator pathNavi = d as RMPathNavigator;
            ObservableCollection<KeyValuePair<string, string>> newValue = e.NewValue as ObservableCollection<KeyValuePair<string, string>>;

            // The property is registered on RMPathNavigator, so d is always this control type.
            pathNavi.BuildBreadCrumbsFromDataSource(newValue);
        }

        private bool BuildBreadCrumbsFromDataSource(ObservableCollection<KeyValuePair<string, string>> breadCrumbs)
        {
            // A null collection leaves the previously shown breadcrumbs in place, because the
            // items source is not cleared.
            if (breadCrumbs == null)
            {
                return false;
            }

            // Forcing to refresh the item source
            this.breadCrumbsbar.ItemsSource = null;
            // Resetting to null first forces the bar to rebuild even when the same collection
            // instance is assigned again.
            this.breadCrumbsbar.ItemsSource = breadCrumbs;

            // A change handler is attached each time a collection is assigned through
            // PathSections.
            breadCrumbs.CollectionChanged += new NotifyCollectionChangedEventHandler(breadCrumbs_CollectionChanged);

            return true;
        }

        private void breadCrumbs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Refresh regenerates the bar's items view after any add, remove, replace or reset in
            // the collection.
            this.breadCrumbsbar.Items.Refresh();
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(System.Windows.Input.ICommand), typeof(RMPathNavigator));

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Bubbling lets any ancestor of the navigator handle a section click without referencing
        /// the control.
        /// </summary>
        public static readonly RoutedEvent SectionClickEvent = EventManager.RegisterRoutedEvent("SectionClick",
                 RoutingStrategy.Bubble,
                 typeof(SectionClickEventHandler),
                 typeof(RMPathNavigator));

        public event SectionClickEventHandler SectionClick
        {
            add { this.AddHandler(SectionClickEvent, value); }
            remove { this.RemoveHandler(SectionClickEvent, value); }
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.Hyperlink link = sender as System.Windows.Documents.Hyperlink;
            // The Tag must hold a KeyValuePair of two strings; anything else makes this unboxing
            // cast throw InvalidCastException.
            KeyValuePair<string, string> pair = (KeyValuePair<string, string>)link.Tag;

            // Raising new event internally
            this.RaiseEvent(new PathNavigatorSectionClickEventArgs(pair.Key, SectionClickEvent));

            // Use command pattern to execute click event from ViewModel
            if (this.Command != null)
            {
                // The routed event has already been raised, so its handlers run before the
                // command, which gets the pair's key as its parameter.
                this.Command.Execute(pair.Key);
            }
        }
    }

    /// <summary>
    /// Routed event data for a breadcrumb click, carrying the clicked pair's key.
    /// </summary>
    public class PathNavigatorSectionClickEventArgs : RoutedEventArgs
    {
        public PathNavigatorSectionClickEventArgs(string sectionID, RoutedEvent routedEvent)
            : base(routedEvent)
        {
            this.SectionID = sectionID;
        }

        /// <summary>
        /// Holds the Key of the clicked pair, not its Value.
        /// </summary>
        public string SectionID { get; set; }
    }
}
