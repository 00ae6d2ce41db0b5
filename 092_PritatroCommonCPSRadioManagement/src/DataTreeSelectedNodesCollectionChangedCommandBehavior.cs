using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Passes the TreeViewNode data of the selected nodes to the command, unless it undoes a
    /// cancelled change.
    /// </summary>
    public class DataTreeSelectedNodesCollectionChangedCommandBehavior : CommandBehaviorBase<RMDataTree>
    {
        public DataTreeSelectedNodesCollectionChangedCommandBehavior(RMDataTree dataTree)
            : base(dataTree)
        {
            dataTree.SelectedNodesCollectionChanged += new System.EventHandler<NodeSelectionEventArgs>(dataTree_SelectedNodesCollectionChanged);
        }

        private void dataTree_SelectedNodesCollectionChanged(object sender, NodeSelectionEventArgs e)
        {
            var dataTree = sender as RMDataTree;
            // A cancelled change has put the old selection back, so the command does not run.
            if (null != dataTree && HandleNodeCancel(e, dataTree))
            {
                return;
            }
            // Nodes whose data is not a TreeViewNode drop out as nulls, so the command always gets
            // an array, which may be empty.
            CommandParameter = e.CurrentSelectedNodes.Select(node => node.Data as TreeViewNode)
                .Where(node => null != node).ToArray();

            ExecuteCommand();
        }

        /// <summary>
        /// Try to cancel the node changing action if you can't allow active node changing.
        /// Returns true when the change was cancelled.
        /// </summary>
        private bool HandleNodeCancel(NodeSelectionEventArgs e, RMDataTree tree)
        {
            // The outer finally clears the cancel flag whichever path runs, so one request covers
            // only one selection change.
            try
            {
                if (null != tree.ActiveNode
                    && e.CurrentSelectedNodes.Any()
                    && tree.IsCancelNextActiveNodeChange)
                {
                    try
                    {
                        // The handler is detached while the old selection is put back, so the
                        // restore does not come in as a new change and run again.
                        tree.SelectedNodesCollectionChanged -= dataTree_SelectedNodesCollectionChanged;
                        tree.SelectedDataItems = e.OriginalSelectedNodes.Select(x => x.Data).ToArray();
                        //Making the original to remaing active do.
                        if (null != tree.NodeToRemainActive)
                            tree.NodeToRemainActive.IsActive = true;
                    }
                    finally
                    {
                        // Reattached in finally so that an exception during the restore still
                        // leaves the tree listening.
                        tree.SelectedNodesCollectionChanged += dataTree_SelectedNodesCollectionChanged;
                    }
                    return true;
                }
            }
            finally
            {
                tree.IsCancelNextActiveNodeChange = false;
            }

            // NodeToRemainActive is made active again on the normal path as well, not only after a
            // cancel.
            if (null != tree.NodeToRemainActive)
                tree.NodeToRemainActive.IsActive = true;
            return false;
        }
    }

}
