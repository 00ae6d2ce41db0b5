/*
 * Lets a bound command approve or veto a change of the tree's active node, and makes a right click
 * set the active node to the node under the pointer. On ActiveNodeChanging, the new node's
 * TreeViewNode is wrapped in an ActiveTreeNodeChangingEventArgs and passed to the command. The
 * IsCancelled flag the command leaves on that object decides whether the tree cancels the change.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class DataTreeActiveNodeChangingCommandBehavior : CommandBehaviorBase<RMDataTree>
    {
        public DataTreeActiveNodeChangingCommandBehavior(RMDataTree dataTree)
            : base(dataTree)
        {
            dataTree.ActiveNodeChanging += new EventHandler<ActiveNodeChangingEventArgs>(dataTree_ActiveNodeChanging);
            dataTree.MouseRightButtonDown += new MouseButtonEventHandler(dataTree_MouseRightButtonDown);
        }

        private void dataTree_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            RMDataTree tree = sender as RMDataTree;
            if (null == tree)
                return;

            DependencyObject clickedObject = e.OriginalSource as DependencyObject;
            if (null == clickedObject)
                return;

            // The walk starts at the element actually hit, which may be deep inside a node's
            // template.
            var parent = FindParent<XamDataTreeNodeControl>(clickedObject);;
            if (null != parent)
            {
                // A click outside any node control leaves the active node as it is.
                tree.ActiveNode = parent.Node;
            }
        }

        private void dataTree_ActiveNodeChanging(object sender, ActiveNodeChangingEventArgs e)
        {
            try
            {
                // A change already cancelled by another handler, or a change to no node at all,
                // never reaches the command.
                if (e.Cancel) return;
                if (null == e.NewActiveTreeNode) return;

                // Node data is expected to be a TreeViewNode. Any other type throws here and lands
                // in the catch, which cancels the change.
                var newTreeViewNode = (TreeViewNode)e.NewActiveTreeNode.Data;
                var args = new ActiveTreeNodeChangingEventArgs()
                {
                    IsCancelled = false,
                    NewTreeViewNode = newTreeViewNode
                };

                CommandParameter = args;
                this.ExecuteCommand();

                // The command signals a veto by setting IsCancelled on this same args object.
                if (args.IsCancelled)
                {
                    e.Cancel = true;
                }
            }
            catch
            {
                // Any exception, whether from the cast or from the command, cancels the change, so
                // the active node stays where it was.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns the element itself if it is a T; otherwise returns the nearest visual ancestor
        /// of type T, or null when the walk reaches the root.
        /// </summary>
        private static T FindParent<T>(DependencyObject dependencyObject) where T : class
        {
            {
                var result = dependencyObject as T;
                if (result != null)
                    return result;
            }

            DependencyObject target = dependencyObject;
            do
            {
                target = VisualTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));

            return target as T;
        }
    }
}
