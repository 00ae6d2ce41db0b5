/*
 * Connects the tree's drag-and-drop events to a command. A dragged node is turned into an
 * intermediate model. Hovering over a node asks the command's CanExecute with that data and the
 * node's ITreeNode target, and dropping runs the command with the same pair. Both calls receive an
 * object array of { data, target }, so CanExecute and Execute see the same shape.
 */
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using static Pritatro.CommonCPS.RadioManagement.Controls.DragDropExtention;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class DataTreeDropRequestedCommandBehavior : CommandBehaviorBase<RMDataTree>
    {
        /// <summary>
        /// The last hovered node control and the CanExecute answer for it. Together they let
        /// repeated hover events over one node reuse a single answer.
        /// </summary>
        XamDataTreeNodeControl activeTreeNode = null;
        private bool isAllDrop = false;

        public DataTreeDropRequestedCommandBehavior(RMDataTree dataTree)
            : base(dataTree)
        {
            dataTree.AcceptDropRequest += DataTree_AcceptDropRequest;           
            dataTree.DragDataRequest += DataTree_DragDataRequest;
            dataTree.TargetDropped += DataTree_TargetDropped;
        }

        private object DataTree_DragDataRequest(object sender, DragDataRequestEventArgs e)
        {
            // Follows the chain from node control to data context to TreeViewNode to its Target. A
            // Target that is not an ITreeNode gives null.
            var node =
                (((e.SourceItem as XamDataTreeNodeControl).DataContext as XamDataTreeNodeDataContext).Data as TreeViewNode)
                    .Target as ITreeNode;
            if (null == node)
            {
                return null;
            }
            // The converted intermediate model is what travels as the drag data, and what later
            // arrives as e.Data on drop.
            return DataCopyingConverter.ToIntermediateModel(node);
        }

        private void DataTree_TargetDropped(object sender, TargetDroppedEventArgs e)
        {
            var target =
                (((e.TargetItem as XamDataTreeNodeControl).DataContext as XamDataTreeNodeDataContext).Data as TreeViewNode)
                    .Target as ITreeNode;
            // The drop target is resolved the same way as in the hover check, so the command runs
            // with the pair that CanExecute approved.
            CommandParameter = new[] { e.Data, target };
            ExecuteCommand();
        }

        private bool DataTree_AcceptDropRequest(object sender, AcceptDropRequestEventArgs e)
        {
            var obj = e.TargetItem as XamDataTreeNodeControl;
            // CanExecute is asked again only when the pointer reaches a different node control.
            // These fields are not reset after a drop, so if the same control is hovered first in
            // the next drag, the stored answer is reused.
            if (activeTreeNode != obj)
            {
                var target = ((obj.DataContext as XamDataTreeNodeDataContext).Data as TreeViewNode).Target as
                             ITreeNode;
                isAllDrop = Command.CanExecute(new[] { e.Data, target });
                activeTreeNode = obj;
            }

            return isAllDrop;
        }

    }
}
