using System;
using Infragistics.Controls.Menus;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The navigation tree: a XamDataTree that refuses to expand nodes while the server connection
    /// is lost, holds the state the tree behaviours use to undo a refused change of the active
    /// node, and (RMDataTree.DragDrop.cs) passes on the drag and drop requests that concern it.
    /// </summary>
    public partial class RMDataTree : XamDataTree
    {
        public RMDataTree()
        {
            NodeExpansionChanging += OnNodeExpansionChanging;
            AttachDragDrop();
        }

        /// <summary>
        /// Raised when a node is to be expanded while the client has lost its server connection
        /// (not connected and not in Online mode); the expansion is refused.
        /// </summary>
        public event EventHandler ConnectionToServerLost;

        /// <summary>
        /// Set when the next change of the selected nodes is to be turned back.
        /// </summary>
        public bool IsCancelNextActiveNodeChange { get; set; }

        /// <summary>
        /// The node made active again after a refused change.
        /// </summary>
        public XamDataTreeNode NodeToRemainActive { get; set; }

        partial void AttachDragDrop();

        private void OnNodeExpansionChanging(object sender, CancellableNodeExpansionChangedEventArgs e)
        {
            if (!RuntimeInfo.IsConnected && RuntimeInfo.OperationMode != OperationMode.Online)
            {
                e.Cancel = true;
                ConnectionToServerLost?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
