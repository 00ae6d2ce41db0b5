/*
 * Shows a text editor whose drop-down is a tree of Group objects. Clicking the display-mode toggle
 * button starts edit mode, sizes the tree in the edit template to fit the longest top-level name,
 * and opens the popup. When the tree loads, the node whose ID matches CurrentGroup is expanded
 * into view and selected, and only after that is the selection handler attached. Later user
 * selections then raise SelectedItemChanged and close the popup. NodeLayouts are copied into the
 * tree whenever that property changes or edit mode starts, and more than 100 top-level groups
 * trigger a hidden oversize-then-shrink pass timed by the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Infragistics.Controls.Menus;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;

using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMTreeComboEditor : XamTextEditor
    {
        /// <summary>
        /// Top-level groups beyond this count switch the popup to the hidden oversize-then-resize
        /// path in LargeDataTreeSpecialHandling; exactly 100 does not.
        /// </summary>
        private const int TopLevelGroupsCountThreshold = 100;
        private const double MaxPopupHeight = 2000.0;
        private const double OpacityFullyOpaqueValue = 1.0;
        private const double OpacityFullyTransparentValue = 0.0;

        /// <summary>
        /// Padding added to the measured width of the longest name, e.g. a name measuring 120.5
        /// gives a tree 195.5 wide.
        /// </summary>
        private const int PopupWidthRemainder = 75;

        #region Dependency Properties


        public static readonly DependencyProperty CurrentGroupProperty =
            DependencyProperty.Register("CurrentGroup", typeof(Group), typeof(RMTreeComboEditor));

        public Group CurrentGroup
        {
            get { return (Group)GetValue(CurrentGroupProperty); }
            set { SetValue(CurrentGroupProperty, value); }
        }


        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable<Group>), typeof(RMTreeComboEditor));

        public IEnumerable<Group> ItemsSource
        {
            get { return (IEnumerable<Group>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }


        public static readonly DependencyProperty NodeLayoutsProperty =
            DependencyProperty.Register("NodeLayouts", typeof(NodeLayoutCollection), typeof(RMTreeComboEditor),
                                        new PropertyMetadata(new NodeLayoutCollection(), OnNodeLayoutsChanged));

        public NodeLayoutCollection NodeLayouts
        {
            get { return (NodeLayoutCollection)GetValue(NodeLayoutsProperty); }
            set { SetValue(NodeLayoutsProperty, value); }
        }

        static RMTreeComboEditor()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMTreeComboEditor), new FrameworkPropertyMetadata(typeof(RMTreeComboEditor)));
        }

        public RMTreeComboEditor()
        {
            // Gives each instance its own collection instead of the single default instance in the
            // metadata, which every editor would otherwise share; SetCurrentValue lets a binding
            // or local value set later replace it.
            SetCurrentValue(NodeLayoutsProperty, new NodeLayoutCollection());
        }

        #endregion

        #region Event Handlers


        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;


        protected override void OnEditModeStarting(EditModeStartingEventArgs args)
        {
            // Cancelling keeps a read-only editor out of edit mode, where the tree and popup live.
            if (IsReadOnly == false)
            {
                base.OnEditModeStarting(args);
            }
            else
            {
                args.Cancel = true;
            }
        }


        protected override void OnEditModeStarted(EditModeStartedEventArgs args)
        {
            base.OnEditModeStarted(args);
            // Copies NodeLayouts again on each entry into edit mode, so layouts set while no tree
            // was found still reach it.
            VerifyNodeLayoutState();

            XamDataTree xamDataTree = GetTreeIfExists();
            xamDataTree.Loaded += new RoutedEventHandler(Tree_Loaded);

            TextBox editModeTextBox = (TextBox)this.EditTemplate?.FindName("EditModeTextBox", this);
            // Clicking the text while editing toggles the popup, opening it if closed and closing
            // it if open.
            editModeTextBox.PreviewMouseUp += new MouseButtonEventHandler(EditModeTextBox_PreviewMouseUp);
        }


        private void Tree_Loaded(object sender, RoutedEventArgs e)
        {
            XamDataTree tree = (XamDataTree)sender;
            // Detached while the selection is rebuilt so that clearing and re-selecting
            // CurrentGroup does not raise SelectedItemChanged or close the popup; it is attached
            // again at the end.
            tree.SelectedNodesCollectionChanged -= new EventHandler<NodeSelectionEventArgs>(DropDownTree_SelectedNodesCollectionChanged);

            if (CurrentGroup != null && tree.Nodes != null)
            {
                XamDataTreeNode currentGroupNode = FindGroupNode(tree.Nodes, CurrentGroup);

                // Cleared before the search result is used, so a CurrentGroup absent from the tree
                // leaves nothing selected.
                tree.SelectionSettings.SelectedNodes.Clear();

                if (currentGroupNode != null)
                {
                    // Ancestors are expanded so the selected node is visible when the popup shows.
                    ExpandPathToNode(currentGroupNode);
                    tree.SelectionSettings.SelectedNodes.Add(currentGroupNode);
                }
            }

            tree.NodeExpansionChanging += (object s, CancellableNodeExpansionChangedEventArgs eventArgs) => tree.CaptureMouse();
            tree.SelectedNodesCollectionChanged += new EventHandler<NodeSelectionEventArgs>(DropDownTree_SelectedNodesCollectionChanged);
        }


        private void EditModeTextBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            Popup popup = GetPopupIfExists();
            popup.IsOpen = !popup.IsOpen;
        }


        private void DropDownTree_SelectedNodesCollectionChanged(object sender, NodeSelectionEventArgs e)
        {
            XamDataTree xamDataTree = (XamDataTree)sender;
            XamDataTreeNode selectedNode = xamDataTree.SelectionSettings.SelectedNodes.Count > 0 ? xamDataTree.SelectionSettings.SelectedNodes[0] : null;
            // An empty selection, such as the one left by the Clear in Tree_Loaded, raises
            // nothing.
            if (selectedNode is null)
            {
                return;
            }

            // Only the first node on each side is reported, and its Data is passed as is, so a
            // listener can receive null for either value.
            object oldSelectedGroup = e.OriginalSelectedNodes.FirstOrDefault()?.Data;
            object newSelectedGroup = e.CurrentSelectedNodes.FirstOrDefault()?.Data;
            var args = new RoutedPropertyChangedEventArgs<object>(oldSelectedGroup, newSelectedGroup);
            SelectedItemChanged?.Invoke(this, args);

            // Closes the drop-down once a choice is made, but only while the editor is in edit
            // mode.
            if (IsInEditMode)
            {
                Popup popup = GetPopupIfExists();
                popup.IsOpen = false;
            }
        }


        private void ToggleButtonContentMode_Click(object sender, RoutedEventArgs e)
        {
            // If edit mode does not start, the popup stays closed.
            if (StartEditMode() == false)
            {
                return;
            }

            Popup popup = GetPopupIfExists();
            if (popup != null)
            {
                XamDataTree xamDataTree = GetTreeIfExists();

                // An empty or unset ItemsSource has no name to measure, so the tree keeps its
                // width and the popup opens empty.
                if (xamDataTree != null && ItemsSource?.Any() == true)
                {
                    // Only the names in ItemsSource are measured.
                    var maxLength = ItemsSource.Max(item => item.Name.Length);
                    // Picks the first name with the most characters, e.g. for A, Main, Zone it is
                    // Main; character count, not rendered width, decides which name is measured.
                    var longestItem = ItemsSource.FirstOrDefault(item => item.Name.Length == maxLength)?.Name;

                    xamDataTree.Width = GetItemWidth(xamDataTree, longestItem) + PopupWidthRemainder;

                    // Count() enumerates ItemsSource again; 101 or more top-level groups take the
                    // special path.
                    if (ItemsSource.Count() > TopLevelGroupsCountThreshold)
                    {
                        LargeDataTreeSpecialHandling(popup, xamDataTree);
                    }
                }

                popup.IsOpen = true;
            }
        }

        #endregion

        #region System Overrides


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The toggle button is found in the display Template, not EditTemplate, and its click
            // is hooked only when the template is applied outside edit mode.
            if (IsInEditMode == false)
            {
                ToggleButton editModeToggleButton = (ToggleButton)this.Template?.FindName("ToggleButtonContentMode", this);
                if (editModeToggleButton != null)
                {
                    editModeToggleButton.Click += new RoutedEventHandler(ToggleButtonContentMode_Click);
                }
            }
        }

        #endregion

        #region Private Methods

        private static void OnNodeLayoutsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RMTreeComboEditor editor = d as RMTreeComboEditor;
            // Runs on each NodeLayouts change, including the constructor's SetCurrentValue;
            // VerifyNodeLayoutState does nothing while no tree is found.
            editor.VerifyNodeLayoutState();
        }


        private void VerifyNodeLayoutState()
        {
            XamDataTree dataTree = GetTreeIfExists();

            if (NodeLayouts != null && dataTree != null)
            {
                // Replaces rather than merges, so the tree's global layouts end up matching
                // NodeLayouts exactly and in the same order.
                dataTree.GlobalNodeLayouts.Clear();

                foreach (NodeLayout layout in NodeLayouts)
                {
                    dataTree.GlobalNodeLayouts.Add(layout);
                }
            }
        }


        private XamDataTree GetTreeIfExists()
        {
            // Returns null when there is no EditTemplate or no element named DropDownTree in it.
            return (XamDataTree)this.EditTemplate?.FindName("DropDownTree", this);
        }


        private Popup GetPopupIfExists()
        {
            return (Popup)this.EditTemplate?.FindName("Popup", this);
        }


        private XamDataTreeNode FindGroupNode(XamDataTreeNodesCollection nodes, Group selectedGroup)
        {
            // Each level is searched in full by ID before descending, and every node's Data must
            // be a Group for the cast. E.g. for CurrentGroup ID 3 under top-level A, nothing
            // matches at the top, then A's children yield it.
            var result = nodes.FirstOrDefault(n => ((Group)n.Data).ID == selectedGroup.ID);
            if (result != null) return result;

            var children = nodes.Where(n => n.Nodes != null && n.Nodes.Any());
            foreach (var child in children)
            {
                result = FindGroupNode(child.Nodes, selectedGroup);
                if (result != null) return result;
            }

            return null;
        }


        private void LargeDataTreeSpecialHandling(Popup popup, XamDataTree xamDataTree)
        {
            //
            // Issue: XamDataTree has an issue drawing itself properly when it is inside the xamCombo -
            // when the number of items is large and the Popup is opened, the content overflows.
            // The issue does not manifest itself for XamMultiColumnCombo.
            //
            // Fix: Initially set the height of the data tree to be something large (e.g. 2000) -
            // once the popup control has loaded, raise an event to resize the height of the data tree
            // to be the same as the popup control.
            //
            xamDataTree.Height = MaxPopupHeight;
            // The child stays invisible at the oversized 2000 height until ResizeAndShowDataTree
            // restores full opacity.
            popup.Child.Opacity = OpacityFullyTransparentValue;
            popup.Loaded += new RoutedEventHandler(InvokeResizeAndShowDataTree);
        }


        private void InvokeResizeAndShowDataTree(object sender, EventArgs e)
        {
            Popup popup = GetPopupIfExists();
            try
            {
                XamDataTree xamDataTree = GetTreeIfExists();
                if (popup != null && xamDataTree != null)
                {
                    // ContextIdle defers the resize until higher-priority work such as layout has
                    // run, so the popup's Grid has an ActualHeight to copy.
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // This action will run whenever before the UI thread is idle
                        ResizeAndShowDataTree(popup, xamDataTree);
                    }), DispatcherPriority.ContextIdle);
                }
            }
            finally
            {
                // Unhooked in finally so the handler runs once per LargeDataTreeSpecialHandling
                // call, even if the tree lookup throws.
                popup.Loaded -= new RoutedEventHandler(InvokeResizeAndShowDataTree);
            }
        }


        private void ResizeAndShowDataTree(Popup popup, XamDataTree xamDataTree)
        {
            // The popup's child must be a Grid; its laid-out height becomes the tree's height,
            // replacing the 2000 placeholder.
            xamDataTree.Height = ((Grid)popup.Child).ActualHeight;
            popup.Child.Opacity = OpacityFullyOpaqueValue;
        }


        private void ExpandPathToNode(XamDataTreeNode node)
        {
            while (node != null)
            {
                // Expands the node itself and then each ancestor; a top-level node has no
                // ParentNode, which ends the walk.
                node.IsExpanded = true;
                node = node.Manager.ParentNode;
            }
        }


        private double GetItemWidth(XamDataTree xamDataTree, string Item)
        {
            // Measures in the tree's own font and size with Display formatting; Width is in
            // device-independent units.
            FormattedText MyFormattedText = new FormattedText(Item, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                                        new Typeface(xamDataTree.FontFamily, xamDataTree.FontStyle,
                                                                     xamDataTree.FontWeight, xamDataTree.FontStretch),
                                                                     xamDataTree.FontSize, xamDataTree.Foreground, new NumberSubstitution(),
                                                                     TextFormattingMode.Display);

            return MyFormattedText.Width;
        }

        #endregion
    }

}
