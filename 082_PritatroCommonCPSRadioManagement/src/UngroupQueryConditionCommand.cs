/*
 * Dissolves a group of query conditions when the selected conditions are exactly the leaves under
 * one non-root node. UngroupClause removes that node and moves the nodes that
 * FindLowestCommonAncestor reports under it into the node's parent, at the node's old position and
 * in the same order. CanExecute checks this shape through CanUngroupClause. ExecuteCmd marks the
 * root dirty and calls UngroupClause, which then rebuilds the flat UI list from the tree.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Interface;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class UngroupQueryConditionCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            QueryEditorContext context = paras[0] as QueryEditorContext;
            QueryCondition rootQueryCondition = context.RootQueryCondition;
            ObservableCollection<QueryCondition> selectedQueryConditions = context.SelectedQueryConditions;

            if (rootQueryCondition == null || selectedQueryConditions == null)
            {
                return false;
            }

            // A single row cannot form a group, so at least two conditions must be selected.
            if (selectedQueryConditions.Count < 2)
            {
                return false;
            }

            return CanUngroupClause(selectedQueryConditions);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            QueryEditorContext context = paras[0] as QueryEditorContext;
            QueryCondition rootQueryCondition = context.RootQueryCondition;
            ObservableCollection<QueryCondition> nodeListToUnGroup = context.SelectedQueryConditions;

            // The root is marked dirty before the change and stays marked if the ungroup then
            // fails.
            rootQueryCondition.DirtyFlag = true;
            return UngroupClause(rootQueryCondition, nodeListToUnGroup);
        }

        // if it could ungroup
        private bool CanUngroupClause(ObservableCollection<QueryCondition> nodeList)
        {
            // This repeats the CanExecute check, so the helper also stands alone when called with
            // a short list.
            if (nodeList.Count < 2)
            {
                return false;
            }

            List<QueryCondition> ancestorNodeList = new List<QueryCondition>();
            List<QueryCondition> nodesUnderAncestor;

            QueryCondition parentNode = DataMiningUtility.FindLowestCommonAncestor(nodeList.ToList(), out nodesUnderAncestor);

            // The root has no parent to receive its children, and UngroupClause needs
            // parentNode.ParentNode, so conditions grouped only at root level are refused.
            if (parentNode.IsRootNode)
            {
                return false;
            }
            else
            {
                // Every leaf under the ancestor is collected, and nested groups are expanded down
                // to their leaves.
                foreach (QueryCondition node in parentNode.ChildNodeList)
                {
                    ObservableCollection<QueryCondition> leafNodes = new ObservableCollection<QueryCondition>();

                    if (node.IsParentNode)
                    {
                        DataMiningUtility.AllLeafOfNodeToList(node, leafNodes);
                    }
                    else
                    {
                        leafNodes.Add(node);
                    }

                    ancestorNodeList.AddRange(leafNodes);
                }

                // For example, an ancestor with leaves A, B and C against a selection of A and B
                // gives 3 versus 2 and returns false, because the selection must cover the whole
                // group.
                if (ancestorNodeList.Count != nodeList.Count)
                {
                    return false;
                }

                // Equal counts together with this containment check mean the selection matches the
                // group's leaves.
                foreach (QueryCondition node in ancestorNodeList)
                {
                    if (!nodeList.Contains(node))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool UngroupClause(QueryCondition rootNode, ObservableCollection<QueryCondition> nodeList)
        {
            bool result;

            try
            {
                var ancestorNodeList = new List<QueryCondition>();

                var parentNode = DataMiningUtility.FindLowestCommonAncestor(nodeList.ToList(), out ancestorNodeList);

                // The grandparent takes over the group's children; this assumes CanUngroupClause
                // has already ruled out the root.
                var ancestorNode = parentNode.ParentNode;

                // The index is read before the group is removed, so the moved nodes land exactly
                // where the group was.
                int parentIndex = ancestorNode.ChildNodeList.IndexOf(parentNode);
                ancestorNode.ChildNodeList.Remove(parentNode);

                foreach (var node in ancestorNodeList)
                {
                    node.ParentNode = ancestorNode;
                    // Inserting at an increasing index keeps their order: for a group at index 2
                    // with children X and Y, X goes to 2 and Y to 3.
                    ancestorNode.ChildNodeList.Insert(parentIndex, node);

                    parentIndex++;
                }

                // The flat list shown in the UI is regenerated from the changed tree.
                rootNode.NodeListForUI = DataMiningModelConverter.ToListQueryFromTreeQuery(rootNode);
                result = true;
            }
            catch
            {
                // Any exception becomes false, and the tree keeps whatever changes were made
                // before it, such as the group already being removed.
                result = false;
            }

            return result;
        }
    }
}
