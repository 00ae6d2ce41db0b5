/*
 * Switches a set editor between a main view, showing the anchors that hold a visible field editor,
 * and a drill-down view that shows one embedded set's anchor alone. A show handler requests a
 * refresh of that set's category, saves the visible items of AllSetItems into
 * _defaultVisibleItems, collapses them and reveals the chosen anchor. The back handler restores
 * the saved items, resets the embedded sets and scrolls the enclosing presenter to the bottom.
 */
using System.Collections.Generic;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Events;
using System.Windows.Controls;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for DMR3Systems.xaml
    /// </summary>
    public partial class DMR3Systems : RMSetEditor
    {
        /// <summary>
        /// Compared against Set.SetType when the data context changes.
        /// </summary>
        private const string DMR3SystemsSetType = "DMR3Systems";
        /// <summary>
        /// Items to show in the main view: filled on load, then replaced by ShowSingleAnchor with
        /// whatever was visible before a drill-down.
        /// </summary>
        private List<FrameworkElement> _defaultVisibleItems = new List<FrameworkElement>();

        public DMR3Systems()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
            this.DataContextChanged += OnDataContextChanged;
        }
        /// <summary>
        /// Puts each embedded set in its main-view state: set collapsed, show button visible, back
        /// button collapsed.
        /// </summary>
        public override void SetMainViewEmbeddedSetsVisibility()
        {
            DMR3Sites.Visibility = Visibility.Collapsed;
            DMR3Sites_Show_Button.Visibility = Visibility.Visible;
            DMR3Sites_Back_Button.Visibility = Visibility.Collapsed;
            AdjacentSites.Visibility = Visibility.Collapsed;
            AdjacentSites_Show_Button.Visibility = Visibility.Visible;
            AdjacentSites_Back_Button.Visibility = Visibility.Collapsed;
            SiteAnnouncement.Visibility = Visibility.Collapsed;
            SiteAnnouncement_Show_Button.Visibility = Visibility.Visible;
            SiteAnnouncement_Back_Button.Visibility = Visibility.Collapsed;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps a repeated Loaded event from adding duplicates.
            _defaultVisibleItems.Clear();
            foreach (var item in AllSetItems.Items)
            {
                if (item is RMAnchor)
                {
                    // An anchor stays visible only if its content holds a visible RMFieldEditor;
                    // the casts throw if the content is not an ItemsControl or an item is not a
                    // FrameworkElement.
                    if (((ItemsControl)((RMAnchor)item).Content).Items.Cast<FrameworkElement>().Any(x => x is RMFieldEditor && x.Visibility == Visibility.Visible))
                    {
                        (item as FrameworkElement).Visibility = Visibility.Visible;
                        _defaultVisibleItems.Add(item as FrameworkElement);
                    }
                    else
                    {
                        (item as FrameworkElement).Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null new context leaves the view unchanged.
            if (e.NewValue == null)
                return;
            Set currentDataContext = e.NewValue as Set;
            var lastSet = e.OldValue as Set;
            var isNewSetDMR3System = currentDataContext.SetType == DMR3SystemsSetType;
            
            // Because && binds tighter than ||, this resets the main view when the previous set
            // was of this type and the new one has another name, or when there was no previous set
            // and the new one is of this type.
            if (lastSet != null && lastSet.SetType == DMR3SystemsSetType && currentDataContext.Name != lastSet.Name || lastSet == null && isNewSetDMR3System)
            {
                ShowDefaultVisibleAnchors();
                SetMainViewEmbeddedSetsVisibility();
            }
        }
        private void ShowDefaultVisibleAnchors()
        {
            foreach(var item in _defaultVisibleItems)
            {
                item.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Publishes the category so subscribers can reload just that embedded set before it is
        /// shown.
        /// </summary>
        private void ForceSingleAnchorRefresh(SetCategory setCategory)
        {
            var presentationModel = (IEventAggregator)ServiceLocator.Current.GetInstance<IEventAggregator>();
            presentationModel.GetEvent<LimitedSetRefreshRequestedEvent>().Publish(setCategory);
        }
        
        /// <summary>
        /// Refreshes first, then hides the other items, then reveals the sites set with its back
        /// button.
        /// </summary>
        private void ShowCapMaxSites(object sender, RoutedEventArgs e)
        {
            ForceSingleAnchorRefresh(DMR3Sites.EmbeddedSetCategory);
            ShowSingleAnchor(DMR3Sites_Anchor);
            DMR3Sites.Visibility = Visibility.Visible;
            DMR3Sites_Show_Button.Visibility = Visibility.Collapsed;
            DMR3Sites_Back_Button.Visibility = Visibility.Visible;
        }
        private void ShowAdjacentSites(object sender, RoutedEventArgs e)
        {
            ForceSingleAnchorRefresh(AdjacentSites.EmbeddedSetCategory);
            ShowSingleAnchor(AdjacentSites_Anchor);
            AdjacentSites.Visibility = Visibility.Visible;
            AdjacentSites_Show_Button.Visibility = Visibility.Collapsed;
            AdjacentSites_Back_Button.Visibility = Visibility.Visible;
        }
        private void ShowSiteAnnouncement(object sender, RoutedEventArgs e)
        {
            ForceSingleAnchorRefresh(SiteAnnouncement.EmbeddedSetCategory);
            ShowSingleAnchor(SiteAnnouncement_Anchor);
            SiteAnnouncement.Visibility = Visibility.Visible;
            SiteAnnouncement_Show_Button.Visibility = Visibility.Collapsed;
            SiteAnnouncement_Back_Button.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Example: with anchors A and B visible and C collapsed, the list becomes [A, B] and all
        /// three collapse; only anchorToShow is then made visible, so ShowMainView restores exactly
        /// A and B.
        /// </summary>
        private void ShowSingleAnchor(RMAnchor anchorToShow)
        {
            _defaultVisibleItems.Clear();
            foreach (var item in AllSetItems.Items)
            {
                if ((item as FrameworkElement).Visibility == Visibility.Visible)
                {
                    _defaultVisibleItems.Add(item as FrameworkElement);
                }
                (item as FrameworkElement).Visibility = Visibility.Collapsed;
            }
            anchorToShow.Visibility = Visibility.Visible;
        }
        private void ShowMainView(object sender, RoutedEventArgs e)
        {
            ShowDefaultVisibleAnchors();
            SetMainViewEmbeddedSetsVisibility();
            FrameworkElement control = this;
            // Climbs the Parent chain until it reaches the RMSetPresenter that hosts this editor.
            while (!(control is RMSetPresenter))
            {
                control = (FrameworkElement)control.Parent;
            }
            (control as RMSetPresenter).ScrollToBottom();
        }
    }
}
