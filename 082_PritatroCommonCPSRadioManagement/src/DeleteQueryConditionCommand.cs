/*
 * Removes selected nodes from a query condition tree, tidies each affected group with
 * CollapseGroup, then rebuilds the flat list for the UI from the tree and marks the root dirty.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Deletes the selected conditions from the query's condition tree. A group left with one
    /// condition is dissolved into its parent, an empty group is removed, and the first remaining
    /// condition loses its connector. paras[0] is the QueryEditorContext.
    /// </summary>
    internal class DeleteQueryConditionCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            QueryEditorContext context = paras[0] as QueryEditorContext;
            return context?.RootQueryCondition != null && context.SelectedQueryConditions != null && context.SelectedQueryConditions.Any();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            QueryEditorContext context = (QueryEditorContext)paras[0];
            QueryCondition rootNode = context.RootQueryCondition;

            // A copy of the selection is iterated; a selected node without a parent, such as the
            // root, is left untouched.
            foreach (QueryCondition node in context.SelectedQueryConditions.ToList())
            {
                QueryCondition parentNode = node.ParentNode;
                if (parentNode != null)
                {
                    parentNode.ChildNodeList.Remove(node);
                    CollapseGroup(parentNode);
                }
            }

            rootNode.NodeListForUI = DataMiningModelConverter.ToListQueryFromTreeQuery(rootNode);
            if (rootNode.NodeListForUI.Any())
            {
                // Deletion can leave a former second condition at the front; it loses its
                // connector and is offered no other.
                rootNode.NodeListForUI[0].AndOr = AndOR.None;
                rootNode.NodeListForUI[0].AvailableAndOr = new ObservableCollection<AndOR> { AndOR.None };
            }

            rootNode.DirtyFlag = true;
            return true;
        }

        private static void CollapseGroup(QueryCondition group)
        {
            // The root is never collapsed, and a group still holding two or more children stays.
            if (group.IsRootNode || group.ParentNode == null || group.ChildNodeList.Count > 1)
            {
                return;
            }

            QueryCondition ancestorNode = group.ParentNode;
            // The index is read before removal so a sole survivor lands in the group's old slot.
            // Example: ancestor [A, G, B] with G holding only C becomes [A, C, B].
            int index = ancestorNode.ChildNodeList.IndexOf(group);
            ancestorNode.ChildNodeList.Remove(group);
            if (group.ChildNodeList.Count == 1)
            {
                // The remaining condition takes the group's place and its connector.
                QueryCondition child = group.ChildNodeList[0];
                child.ParentNode = ancestorNode;
                child.AndOr = group.AndOr;
                ancestorNode.ChildNodeList.Insert(index, child);
            }
            else
            {
                // An emptied group is gone, so its ancestor has lost a child and is checked the
                // same way.
                CollapseGroup(ancestorNode);
            }
        }
    }
}
