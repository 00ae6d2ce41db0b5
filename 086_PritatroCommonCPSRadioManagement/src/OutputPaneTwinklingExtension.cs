/*
 * Makes the tab of a docked pane blink. An attached flag on a PaneTabItem stores the ContentPane
 * it belongs to in a static map; if the tab has no pane yet, this waits for the tab's Loaded
 * event. TwinkingPaneTabItem looks up the pane and starts or stops a cached opacity storyboard on
 * that pane's tab, and the storyboard repeats without end. A pane whose tab never set the flag is
 * ignored.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using Infragistics.Windows.DockManager;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public static class OutputPaneTwinklingExtension
    {
        public static void TwinkingPaneTabItem(this ContentPane pane, bool v)
        {
            // The lookup is by pane. If a later tab registers for the same pane, it replaces the
            // earlier tab.
            if (ContentPaneAndTabItemMapping.ContainsKey(pane))
            {
                var outputPaneTabItem = ContentPaneAndTabItemMapping[pane];
                if (outputPaneTabItem != null)
                {
                    TwinkingAnimation(outputPaneTabItem, v);
                }
            }
        }

        /// <summary>
        /// Holds one storyboard per tab item. It is created on first use and kept, so Stop acts on
        /// the same storyboard that Begin started.
        /// </summary>
        private static readonly Dictionary<PaneTabItem, Storyboard> storyboardCache = new Dictionary<PaneTabItem, Storyboard>();
        public static readonly DependencyProperty IsRegisterTwinklingForContentPaneProperty = DependencyProperty.RegisterAttached("IsRegisterTwinklingForContentPane", typeof(bool), typeof(OutputPaneTwinklingExtension), new UIPropertyMetadata(false, OnIsRegisterTwinklingForContentPaneChanged));

        private static readonly Dictionary<ContentPane, PaneTabItem> ContentPaneAndTabItemMapping
            = new Dictionary<ContentPane, PaneTabItem>();

        private static Storyboard GetStoryboard(PaneTabItem item)
        {
            Storyboard instance = null;

            if (storyboardCache.ContainsKey(item))
            {
                instance = storyboardCache[item];
            }

            if (instance == null)
            {
                //this is needed to simplify storyboard targeting
                var tabItemName = "PaneTabItem" + item.GetHashCode();
                // The tab gets its own name scope and registers itself under a name built from its
                // hash code. The storyboard's target name then resolves inside that scope when
                // Begin is given the item.
                NameScope.SetNameScope(item, new NameScope());
                item.RegisterName(tabItemName, item);

                //simple animation object
                var twinklingDuration = new Duration(System.TimeSpan.FromSeconds(1));
                // Opacity goes from 0.2 to 1 in one second, and AutoReverse brings it back. One
                // blink therefore lasts two seconds, and it repeats forever.
                var doubleAnimationUsingKeyFrames = new DoubleAnimation(0.2, 1, twinklingDuration);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath("Opacity"));
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, tabItemName);

                //storyboard with animation
                instance = new Storyboard()
                {
                    AutoReverse = true,
                    RepeatBehavior = RepeatBehavior.Forever
                };
                instance.Children.Add(doubleAnimationUsingKeyFrames);

                storyboardCache.Add(item, instance);
            }

            return instance;
        }

        private static void TwinkingAnimation(PaneTabItem item, bool startOrStop)
        {
            var storyboard = GetStoryboard(item);
            if (storyboard != null)
            {
                if (startOrStop)
                {
                    // The second argument makes the storyboard controllable, which Stop needs when
                    // it is called on the same item.
                    storyboard.Begin(item, true);
                }
                else
                {
                    storyboard.Stop(item);
                }
            }
        }

        public static bool GetIsRegisterTwinklingForContentPane(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRegisterTwinklingForContentPaneProperty);
        }

        public static void SetIsRegisterTwinklingForContentPane(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRegisterTwinklingForContentPaneProperty, value);
        }

        private static void OnIsRegisterTwinklingForContentPaneChanged(DependencyObject d,
                                                                       DependencyPropertyChangedEventArgs e)
        {
            // Only PaneTabItem targets are handled. The new value is not read, so any change of
            // the flag registers the tab.
            var outputPaneTab = d as PaneTabItem;
            if (outputPaneTab != null)
            {
                var pane = outputPaneTab.Pane;
                if (pane != null)
                {
                    AddMappingItem(pane, outputPaneTab);
                }
                else
                {
                    // Pane is null until the tab is loaded. Item_Loaded tries again then and
                    // unhooks itself, so it runs once.
                    outputPaneTab.Loaded += Item_Loaded;
                }
            }
        }

        private static void Item_Loaded(object sender, RoutedEventArgs e)
        {
            var item = (PaneTabItem)sender;
            item.Loaded -= Item_Loaded;
            AddMappingItem(item.Pane, item);
        }

        private static void AddMappingItem(ContentPane pane, PaneTabItem item)
        {
            if (pane == null || item == null)
            {
                return;
            }

            if (ContentPaneAndTabItemMapping.ContainsKey(pane))
            {
                // Replaces the tab for a pane that is already mapped, so the tab registered last
                // is the one that blinks.
                ContentPaneAndTabItemMapping[pane] = item;
            }
            else
            {
                ContentPaneAndTabItemMapping.Add(pane, item);
            }
        }
    }
}
