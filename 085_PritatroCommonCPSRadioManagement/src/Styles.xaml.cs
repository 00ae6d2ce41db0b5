/*
 * Event handlers for a resource dictionary's templates, mainly an actions context menu. Clicking a
 * link button opens the context menu of its nearest Border ancestor at that button. When the menu
 * opens, it takes the DataContext of the placement target's nearest UserControl, refreshes its
 * Prism commands' can-execute state and hides separators that would be leading, trailing or
 * doubled. A panel load handler names tree-node panels and their child controls after the node.
 * GetAncestor supplies the visual-tree walk both menu handlers use.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Menus;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for Styles.xaml
    /// </summary>
    public partial class Styles : ResourceDictionary
    {
        private void ctmActions_Opened(object sender, RoutedEventArgs e)
        {
            var ctmActions = (ContextMenu) sender;
            // A ContextMenu lives in its own popup tree and does not inherit the DataContext of
            // the element it opens on, so it is copied from the placement target's UserControl;
            // assigning only when different avoids rebinding on every open.
            var dataContext = GetAncestor<UserControl>(ctmActions.PlacementTarget).DataContext;

            if (dataContext != ctmActions.DataContext)
            {
                ctmActions.DataContext = dataContext;
            }

            //raise can execute changed
            foreach (var item in ctmActions.Items)
            {
                // Only items whose Command is the non-generic Prism DelegateCommand are refreshed,
                // so their enabled state matches current conditions when the menu appears.
                if (item is MenuItem && (item as MenuItem).Command != null && (item as MenuItem).Command is Microsoft.Practices.Prism.Commands.DelegateCommand)
                {
                    ((Microsoft.Practices.Prism.Commands.DelegateCommand)((item as MenuItem).Command as Microsoft.Practices.Prism.Commands.DelegateCommand)).RaiseCanExecuteChanged();
                }

            }
            DealWithSeparator(ctmActions);
        }

        /// <summary>
        /// Deal with the Separator of the ContextMenu (i.e. Hide the Separator which has no child between two Separator)
        /// </summary>
        /// <param name="menu"></param>
        private void DealWithSeparator(ContextMenu menu)
        {
            // 1. Make all Separator visible
            foreach (var item in menu.Items)
            {
                Separator separator = item as Separator;
                if (separator != null)
                {
                    separator.Visibility = Visibility.Visible;
                }
            }
            var allUIEelements = new System.Collections.Generic.List<UIElement>();
            foreach (object item in menu.Items)
            {
                UIElement ui = item as UIElement;
                if (ui != null && ui.IsVisible)
                {
                    allUIEelements.Add(ui);
                }
            }


            if (!allUIEelements.Any())
            {
                return;
            }

            // 2. Need to hide First and Last separator if it's visible
            Separator firstSeparator = allUIEelements.First() as Separator;
            if (firstSeparator != null)
            {
                firstSeparator.Visibility = Visibility.Collapsed;
            }

            Separator lastSeparator = allUIEelements.Last() as Separator;
            if (lastSeparator != null)
            {
                lastSeparator.Visibility = Visibility.Collapsed;
            }



            // 3. Go through all items
            for (int i = 1; i < allUIEelements.Count - 1; i++)
            {
                var sp = allUIEelements[i] as Separator;
                if (sp != null && sp.IsVisible) // We care about the visible Separator only
                {
                    // Check next component;
                    bool anyChildAfterThis = false;
                    for (int next = i + 1; next < allUIEelements.Count; next++)
                    {
                        if (!(allUIEelements[next] is Separator))
                        {
                            anyChildAfterThis = true;
                            break;
                        }
                    }

                    if (!anyChildAfterThis)
                    {
                        sp.Visibility = Visibility.Collapsed;
                    }

                    // Check previous component
                    for (int previous = i - 1; previous >= 1; previous--)
                    {
                        var spBefore = allUIEelements[previous] as Separator;
                        if (spBefore == null)
                        {
                            break;
                        }
                        if (spBefore.IsVisible)
                        {
                            sp.Visibility = Visibility.Collapsed;
                            break;
                        }
                    }
                }
            }
        }

        private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
        {
            var sd = (System.Windows.Controls.Panel)sender;
            var dataContext = sd.DataContext as XamDataTreeNodeDataContext;
            if (dataContext == null)
            {
                return;
            }
            var dataContextData = dataContext.Data as TreeViewNode;
            // Nodes with an empty name or a NodeType of "Set" are left alone. Otherwise the panel
            // and each direct child that is a Control all receive the node's Name.
            if (dataContextData != null && !string.IsNullOrEmpty(dataContextData.Name) && dataContextData.NodeType != "Set")
            {
                sd.Name = dataContextData.Name;
                foreach(var item in sd.Children)
                {
                    var control = item as Control;
                    if(control != null)
                    {
                        control.Name = dataContextData.Name;
                    }
                }
            }
        }

        #region LinkButton
        private void lkbActions_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var currentBtn = (RMLinkButton)sender;
            var border = GetAncestor<Border>(currentBtn);
            var mnuActions = border.ContextMenu;

            // The menu opens only if its Visibility is already Visible. PlacementTarget is set to
            // the clicked button, so ctmActions_Opened, which reads it, starts its DataContext
            // search from this button.
            if (mnuActions != null && mnuActions.Visibility == Visibility.Visible)
            {
                mnuActions.PlacementTarget = currentBtn;
                mnuActions.Visibility = Visibility.Visible;
                mnuActions.IsOpen = true;
            }

            // Marking the event handled keeps the matching mouse-up from being processed by other
            // handlers further along the route.
            e.Handled = true;
        }
        #endregion

        #region GetAncestor function
        /// <summary>
        /// Gets the specified ancestor of current control
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        /// <returns></returns>
        private T GetAncestor<T>(DependencyObject control)
               where T : FrameworkElement
        {
            // Starts from the control's parent, so the control itself is never returned even if it
            // is a T, and recurses upward until a parent of type T is found.
            DependencyObject parent = VisualTreeHelper.GetParent(control);
            T ancestor = parent as T;

            if (ancestor == null)
            {
                ancestor = GetAncestor<T>(parent);
            }

            return ancestor;
        }
        #endregion
    }
}
