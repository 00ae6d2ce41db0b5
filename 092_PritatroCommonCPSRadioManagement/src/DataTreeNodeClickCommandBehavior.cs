/*
 * Turns mouse clicks and arrow-key navigation in an RMDataTree into executions of one bound
 * command whose parameter is a two-item list {previous node, new node} of TreeViewNode data. The
 * constructor hooks preview mouse-down, preview key-down, key-down and the tree's connection-lost
 * event. Each handler resolves the node under the event's original source, or next to the active
 * node, and filters out Group nodes, lost connections and refused shareable sets. Only then does
 * it set CommandParameter and call ExecuteCommand, which runs under a WaitCursor. Arrow keys and
 * clicks are refused with an error message while disconnected outside Online mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Class for XamDataTree node click event behavior.
    /// </summary>
    public class DataTreeNodeClickCommandBehavior : CommandBehaviorBase<RMDataTree>
    {
        /// <summary>
        /// Name of the top set category; Left on a collapsed child marks the key handled only when
        /// its parent is a set category not named this.
        /// </summary>
        private const string Root = "Root";

        public DataTreeNodeClickCommandBehavior(RMDataTree dataTree)
            : base(dataTree)
        {
            // Register to the dataTree mouse button and key events.
            dataTree.PreviewMouseLeftButtonDown += dataTree_PreviewMouseLeftButtonDown;
            dataTree.PreviewMouseRightButtonDown += dataTree_PreviewMouseRightButtonDown;
            dataTree.KeyDown += dataTree_KeyDown;
            dataTree.PreviewKeyDown += dataTree_PreviewKeyDown;

            // Connection loss reported by the tree itself shows the same error as a refused click
            // or arrow key.
            dataTree.ConnectionToServerLost += dataTre_ConnectionToServerLost;
        }

        private void dataTree_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only arrow keys are checked, so other keys pass through even while disconnected;
            // Handled keeps the tree from moving the active node.
            if(IsConnectionLost(e))
            {
                e.Handled = true;
                ShowConnectionLostMessage();
                return; 
            }
            //RadioManagement-4441, use keygown event instaed of the interface management.
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                RMDataTree dataTree = sender as RMDataTree;
                if (dataTree == null)
                {
                    return;
                }

                //Ensure the correct actualKey in RightToLeft FlowDirection mode.
                var actualKey = SetActualKey(e, dataTree);

                // GetLasActiveNodes throws when the tree has no active node, so Left or Right
                // without one surfaces a LegacyCommonException instead of doing nothing.
                TreeViewNode lastActiveTreeViewNode;
                XamDataTreeNode lastActiveTreeNode;
                GetLasActiveNodes(dataTree, out lastActiveTreeViewNode, out lastActiveTreeNode);

                TreeViewNode currentActiveTreeViewNode = null;
                XamDataTreeNode currentActiveTreeNode = null;

                // Right: an expanded parent targets its first visible child, a collapsed parent
                // targets itself, a leaf yields no target. Left: an editing node stops here, a
                // collapsed node targets its parent, an expanded node targets itself.
                if (actualKey == Key.Right)
                {
                    DataTree_PreviewKeyDownActualKeyRight(e, dataTree, lastActiveTreeViewNode, lastActiveTreeNode,
                                                          ref currentActiveTreeViewNode, ref currentActiveTreeNode);
                }
                else if (actualKey == Key.Left)
                {
                    if (DataTree_PreviewKeyDownActualKeyLeft(e, lastActiveTreeViewNode, lastActiveTreeNode,
                                                             ref currentActiveTreeViewNode, ref currentActiveTreeNode)) return;
                }

                // Both halves must be resolved, e.g. Right on a leaf leaves them null and nothing
                // runs; when a node targets itself the parameter is {node, node}.
                if (currentActiveTreeNode != null && currentActiveTreeViewNode != null)
                {
                    currentActiveTreeNode.IsActive = true;
                    CommandParameter = new List<TreeViewNode> { lastActiveTreeViewNode, currentActiveTreeViewNode };
                    ExecuteCommand();
                }
            }
        }

        private static bool IsConnectionLost(KeyEventArgs e)
        {
            // Disconnected means both not connected and not in Online mode, e.g. IsConnected false
            // with OperationMode Online is treated as connected, matching the isConnected test in
            // the mouse handlers.
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Down || e.Key == Key.Up)
            {
                return !RuntimeInfo.IsConnected && RuntimeInfo.OperationMode != OperationMode.Online;
            }

            return false;
        }

        private static Key SetActualKey(KeyEventArgs e, RMDataTree tree)
        {
            var actualKey = e.Key;
            // In right-to-left layout the arrows are swapped, so Left follows the Right path
            // (descend) and vice versa; all other keys are returned unchanged.
            if (tree.FlowDirection == FlowDirection.RightToLeft)
            {
                switch (e.Key)
                {
                    case Key.Left:
                        actualKey = Key.Right;
                        break;
                    case Key.Right:
                        actualKey = Key.Left;
                        break;
                    default:
                        break;
                }
            }

            return actualKey;
        }

        private static void GetLasActiveNodes(RMDataTree tree, out TreeViewNode lastActiveTreeViewNode, out XamDataTreeNode lastActiveTreeNode)
        {
            lastActiveTreeViewNode = null;
            lastActiveTreeNode = null;
            if (tree.ActiveNode != null)
            {
                lastActiveTreeNode = tree.ActiveNode;
                // If the node's Data is not a TreeViewNode, the view node is null while the tree
                // node is still set.
                lastActiveTreeViewNode = tree.ActiveNode.Data as TreeViewNode;
            }

            // A missing active node is reported as a system error rather than ignored.
            if (lastActiveTreeNode == null)
            {
                throw new LegacyCommonException(CommonErrorCode.SystemError, "lastActiveTreeNode");
            }
        }

        private static void DataTree_PreviewKeyDownActualKeyRight(KeyEventArgs e, RMDataTree tree, TreeViewNode lastActiveTreeViewNode,
                                                                  XamDataTreeNode lastActiveTreeNode, ref TreeViewNode currentActiveTreeViewNode, 
                                                                  ref XamDataTreeNode currentActiveTreeNode)
        {
            if (lastActiveTreeNode.HasChildren)
            {
                if (lastActiveTreeNode.IsExpanded)
                {
                    // Leaves currentActiveTreeNode null when no child is visible, in which case no
                    // command runs.
                    DataTree_PreviewKeyDownActualKeyRightIterateLasActiveTreeNodes(lastActiveTreeNode, 
                                                                                   ref currentActiveTreeNode);

                    if (currentActiveTreeNode != null)
                    {
                        currentActiveTreeViewNode = currentActiveTreeNode.Data as TreeViewNode;
                        // Moving from a Group into a set category also activates and selects the
                        // child here and marks the key handled; the return only leaves this
                        // helper, so the caller still runs the command with {group, child}.
                        if (currentActiveTreeViewNode.NodeType == TreeViewNode.SetCategoryType &&
                            lastActiveTreeViewNode.NodeType == TreeViewNode.GroupType)
                        {
                            tree.ActiveNode = currentActiveTreeNode;
                            tree.ActiveNode.IsSelected = true;
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Collapsed parent: the node targets itself and the key is not marked handled.
                    currentActiveTreeNode = lastActiveTreeNode;
                    currentActiveTreeViewNode = lastActiveTreeViewNode;
                }
            }
        }
        
        //Iterate all the lasActiveTreeNodes to find the firstNodes already visible.
        private static void DataTree_PreviewKeyDownActualKeyRightIterateLasActiveTreeNodes(XamDataTreeNode lastActiveTreeNode, 
                                                                                           ref XamDataTreeNode currentActiveTreeNode)
        {
            // Children are checked in order and the first visible one wins; each child's Data must
            // be a TreeViewNode or the cast throws.
            for (int i = 0; i < lastActiveTreeNode.Nodes.Count; i++)
            {
                if (((TreeViewNode)lastActiveTreeNode.Nodes[i].Data).Visible)
                {
                    currentActiveTreeNode = lastActiveTreeNode.Nodes[i];
                    return;
                }
            }
        }

        private static bool DataTree_PreviewKeyDownActualKeyLeft(KeyEventArgs e, TreeViewNode lastActiveTreeViewNode, 
                                                                 XamDataTreeNode lastActiveTreeNode, 
                                                                 ref TreeViewNode currentActiveTreeViewNode, 
                                                                 ref XamDataTreeNode currentActiveTreeNode)
        {
            // Returning true tells the caller to stop, so Left while a node is in edit mode runs
            // no command.
            if (lastActiveTreeNode.IsEditing)
            {
                return true;
            }

            if (!lastActiveTreeNode.IsExpanded)
            {
                // Manager.ParentNode is null for a top-level node, leaving no target and no
                // command.
                currentActiveTreeNode = lastActiveTreeNode.Manager.ParentNode;

                if (currentActiveTreeNode != null)
                {
                    currentActiveTreeViewNode = currentActiveTreeNode?.Data as TreeViewNode;
                    // Handled suppresses the tree's own Left processing only for non-root set
                    // category parents; the command still runs with {child, parent}.
                    if (currentActiveTreeViewNode.NodeType == TreeViewNode.SetCategoryType &&
                        currentActiveTreeViewNode.Name != Root)
                    {
                        e.Handled = true;
                    }
                }

            }
            else
            {
                currentActiveTreeNode = lastActiveTreeNode;
                currentActiveTreeViewNode = lastActiveTreeViewNode;
            }

            return false;
        }

        private void dataTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs on the bubbling KeyDown, after PreviewKeyDown, and takes the new node from the
            // event's original source rather than from the active node.
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                var tree = sender as RMDataTree;
                if (tree == null)
                {
                    return;
                }
                TreeViewNode fromSelectedSet = null;
                if (tree.ActiveNode != null)
                {
                    fromSelectedSet = tree.ActiveNode.Data as TreeViewNode;
                }

                DependencyObject dependencyTarget = e.OriginalSource as DependencyObject;
                if (dependencyTarget == null)
                {
                    return;
                }

                // Walks up from the element that received the key to its node container; an
                // element outside any node gives null and no command.
                XamDataTreeNodeControl targetNode = FindParent<XamDataTreeNodeControl>(dependencyTarget);
                if (targetNode != null)
                {
                    var currentSelectedSet = (TreeViewNode)targetNode.Node.Data;

                    //RadioManagement-13640: show Groups but disable t hem
                    if (currentSelectedSet.NodeType == TreeViewNode.GroupType)
                    {
                        // Group nodes are shown but never become command targets.
                        return;
                    }
                    targetNode.Focus();
                    // As in the arrow and click handlers, the order here is {previous node, new
                    // node}.
                    CommandParameter = new List<TreeViewNode> { fromSelectedSet, currentSelectedSet };
                    ExecuteCommand();
                }
            }
        }

        /// <summary>
        /// Checks run in order: node hit test, connection, Group filter, Ctrl/Shift clicks, then
        /// the access check, so a refused shareable set never reaches the command.
        /// </summary>
        private void dataTree_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var tree = sender as RMDataTree;
            if (tree == null)
            {
                return;
            }
            TreeViewNode fromSelectedSet = null;
            if (tree.ActiveNode != null)
            {
                fromSelectedSet = tree.ActiveNode.Data as TreeViewNode;
            }
            
            DependencyObject dependencyTarget = e.OriginalSource as DependencyObject;
            if (dependencyTarget == null)
            {
                return;
            }
          
            XamDataTreeNodeControl targetNode = FindParent<XamDataTreeNodeControl>(dependencyTarget);
            if (targetNode == null)
            {
                return;
            }

            bool isConnected = RuntimeInfo.IsConnected || RuntimeInfo.OperationMode == OperationMode.Online;
            if (!isConnected)
            {
                // Marking the click handled keeps the tree from selecting the clicked node while
                // the connection is down.
                e.Handled = true;
                ShowConnectionLostMessage();
                return;
            }

            var currentSelectedSet = (TreeViewNode)targetNode.Node.Data;
            //RadioManagement-13640: show Groups but disable t hem
            if (currentSelectedSet.NodeType == "Group")
            {
                return;
            }

            // Ctrl or Shift clicks never run the command; they are blocked only when the clicked
            // node's type differs from the active one, so a multi-selection stays one type.
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
            {
                if (!TreeViewNode.AreTreeNodesSameType(fromSelectedSet, currentSelectedSet))
                {
                    e.Handled = true;
                }
                return;
            }

            // Clicks on the expander only expand or collapse, so they skip the access check; only
            // the element directly under the pointer is tested, not its parents.
            if (!IsExpansionIndicator(dependencyTarget) && IsSharableMultiInstanceSet(currentSelectedSet))
            {
                var treeSet = currentSelectedSet.Target as SetCategory;
                // Only set categories with more than one child are checked, and all their set IDs
                // go in one "view" access request.
                if (treeSet != null && treeSet.ChildrenCount > 1)
                {
                    try
                    {
                        var setIdList = treeSet.Sets.Select(set => set.ID.ToString()).ToList();
                        ServiceProxy.GetInstance().LocalService.CheckAccessForShareableSetResources(setIdList, "view");
                    }
                    catch (Exception)
                    {
                        // On refusal the selection goes back to the previously active node before
                        // the exception propagates, so the command is not executed.
                        EnsureCurrentSetIsSelected(tree, targetNode);
                        throw;
                    }
                }
            }

            targetNode.Focus();
            CommandParameter = new List<TreeViewNode> { fromSelectedSet, currentSelectedSet };
            ExecuteCommand();
        }

        private void dataTree_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var tree = sender as RMDataTree;
            if (tree == null)
            {
                return;
            }
            TreeViewNode fromSelectedSet = null;
            if (tree.ActiveNode != null)
            {
                fromSelectedSet = tree.ActiveNode.Data as TreeViewNode;
            }

            DependencyObject dependencyTarget = e.OriginalSource as DependencyObject;
            if (dependencyTarget == null)
            {
                return;
            }

            XamDataTreeNodeControl targetNode = FindParent<XamDataTreeNodeControl>(dependencyTarget);
            if (targetNode == null)
            {
                return;
            }

            bool isConnected = RuntimeInfo.IsConnected || RuntimeInfo.OperationMode == OperationMode.Online;
            if (!isConnected)
            {
                e.Handled = true;
                ShowConnectionLostMessage();
                return;
            }

            var currentSelectedSet = (TreeViewNode)targetNode.Node.Data;
            //RadioManagement-13640: show Groups but disable t hem
            if (currentSelectedSet.NodeType == "Group")
            {
                return;
            }

            // A right-click on a node of the same type inside a multi-selection is swallowed, so
            // the existing selection survives and no command runs.
            if (tree.SelectedDataItems.Length > 1 &&
                TreeViewNode.AreTreeNodesSameType(fromSelectedSet, currentSelectedSet))
            {
                e.Handled = true;
                return;
            }

            // Same access rule as the left click, but without the expander exception or the
            // modifier-key check.
            if (IsSharableMultiInstanceSet(currentSelectedSet))
            {
                var treeSet = currentSelectedSet.Target as SetCategory;
                if (treeSet != null && treeSet.ChildrenCount > 1)
                {
                    try
                    {
                        var setIdList = treeSet.Sets.Select(set => set.ID.ToString()).ToList();
                        ServiceProxy.GetInstance().LocalService.CheckAccessForShareableSetResources(setIdList, "view");
                    }
                    catch (Exception)
                    {
                        EnsureCurrentSetIsSelected(tree, targetNode);
                        throw;
                    }
                }
            }

            targetNode.Focus();
            CommandParameter = new List<TreeViewNode> { fromSelectedSet, currentSelectedSet };
            ExecuteCommand();
        }

        protected override void ExecuteCommand()
        {
            // The WaitCursor is disposed when the command returns or throws.
            using (new WaitCursor())
            {
                base.ExecuteCommand();
            }
        }

        /// <summary> Search for an element of a certain type in the visual tree. </summary>
        /// <typeparam name="T">The type of element to find. </typeparam>
        /// <param name="dependencyObject">The visual element to start the search. </param>
        /// <returns>
        /// dependencyObject of the type of the target, null if it was not found.
        /// </returns>
        private static T FindParent<T>(DependencyObject dependencyObject) where T : class
        {
            // Starts with the element itself, so a hit directly on a node control returns it;
            // reaching the visual root without a match returns null.
            while ((dependencyObject as T) == null)
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                if (dependencyObject == null)
                {
                    break;
                }
            }
            return dependencyObject as T;
        }

        private void dataTre_ConnectionToServerLost(object sender, EventArgs e)
        {
            ShowConnectionLostMessage();
        }

        private void ShowConnectionLostMessage()
        {
            ExceptionHandler.Receive(new LegacyCommonException(CommonErrorCode.ServerConnectionError), true, false);
        }

        private static bool IsExpansionIndicator(DependencyObject target)
        {
            // Matches by element name only: the indicator Grid or the glyph Path inside it.
            var grid = target as Grid;
            if (grid!=null && grid.Name == "ExpansionIndicator")
            {
                return true;
            }

            var path = target as Path;
            return path != null && path.Name == "ExpansionIndicatorGlyph";
        }

        private static bool IsSharableMultiInstanceSet(TreeViewNode selectedTreeViewNode)
        {
            // Both conditions are required; shareable single-instance sets and non-shareable sets
            // skip the access check.
            if (selectedTreeViewNode.IsShareable == true && selectedTreeViewNode.IsSingleInstance == false)
            {
                return true;
            }
            return false;
        }

        private static void EnsureCurrentSetIsSelected(RMDataTree tree, XamDataTreeNodeControl targetNode)
        {
            // Saved before any node flags change and reassigned at the end, so the tree ends on
            // the previous node; with none, ActiveNode ends null and the clicked node is only
            // cleared.
            XamDataTreeNode activeNode = tree.ActiveNode;
            if (activeNode != null)
            {
                tree.ActiveNode.IsActive = true;
                if (!tree.ActiveNode.IsSelected)
                {
                    tree.ActiveNode.IsSelected = true;
                }
            }

            targetNode.Node.IsActive = false;
            targetNode.Node.IsSelected = false;
            tree.ActiveNode = activeNode;
        }
    }
}
