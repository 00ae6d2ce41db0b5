using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Wraps the selected conditions of the editor's tree in a new AND node.
    /// </summary>
    class GroupQueryConditionCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            QueryEditorContext queryContext = paras[0] as QueryEditorContext;
            QueryCondition rootNode = queryContext.RootQueryCondition;
            ObservableCollection<QueryCondition> nodeList = queryContext.SelectedQueryConditions;
            if (rootNode == null || nodeList == null)
                return false;

            // Grouping needs at least two selected conditions, checked further in CanGroupClause.
            if (!nodeList.Any())
                return false;

            return this.CanGroupClause(rootNode, nodeList);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            QueryEditorContext queryContext = paras[0] as QueryEditorContext;
            QueryCondition rootNode = queryContext.RootQueryCondition;
            ObservableCollection<QueryCondition> nodeList = queryContext.SelectedQueryConditions;
            // The tree is marked dirty before grouping, so it stays marked even when grouping
            // fails and returns false.
            rootNode.DirtyFlag = true;

            return this.GroupClause(rootNode, nodeList);

        }

        /// <summary>
        /// Check whether this group operation can be done or not. 
        /// The selected nodes are considered as a whole, and their collection are called "NodeGroup". 
        /// The available checks:
        /// A. Select more than one node.
        /// B. The selected nodes are locating in the same level(or they can be supposed to be in the same level).
        ///    like:
        ///                          1.IM_R
        ///                           /  \
        ///  2.R.Range >= 0 AND <= 10     3.R.Range >= 15 AND <= 20
        /// 
        /// Supposed R is "Radio"(Parent node/semantic node). 
        /// 2 and 3 are the two children of 1(IM_R). But 2 and 3 are next to each other, they can be looked like:
        /// IM_R
        ///  \
        ///   Semantic node("...")
        /// / \
        ///2   3
        ///
        ///C. Check the range of the common ancestor and its child. 
        ///  That means, if the "NodeGroup" contains whole sets of the range of one node, the whole node should not 
        ///  be grouped. It does not need to group.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="nodeList"></param>
        /// <returns></returns>
        private bool CanGroupClause(QueryCondition rootNode, IList<QueryCondition> nodeList)
        {
            if (nodeList.Count < 2)
                return false;
            /*
             * Check if the selected nodes are in serial or not
             */
            List<int> indexList = new List<int>();
            foreach (QueryCondition nd in nodeList)
            {
                // Positions come from the flattened UI list; the selection must form one unbroken
                // run in that list.
                int index = rootNode.NodeListForUI.IndexOf(nd);
                indexList.Add(index);
            }
            int maxIndex = indexList.Max();
            int minIndex = indexList.Min();
            int intervalCount = maxIndex - minIndex + 1;
            // Example: indexes 2, 3 and 5 give a range of 2..5, which is 4 entries against 3
            // selected, so the selection is refused.
            List<QueryCondition> serialNodeList = rootNode.NodeListForUI.ToList<QueryCondition>().GetRange(minIndex, intervalCount);
            if (nodeList.Count != serialNodeList.Count)
                return false;
            /*
             * Check if the selected nodes are in same level or not
             */
            List<QueryCondition> childOfLowestCommonAncestorNodeContainsLeafNodeList = new List<QueryCondition>();
            List<QueryCondition> allNodeListUnderChildOfLowestCommonAncestorList = new List<QueryCondition>();
            QueryCondition lowestCommonAncestorNode = DataMiningUtility.FindLowestCommonAncestor(nodeList.ToList<QueryCondition>(), out allNodeListUnderChildOfLowestCommonAncestorList);
            foreach (QueryCondition node in nodeList)
            {
                QueryCondition childOfLowestCommonAncestorNodeContainsLeafNode = DataMiningUtility.GetChildOfAncestorNodeContainsLeafNode(lowestCommonAncestorNode, node);
                if (!childOfLowestCommonAncestorNodeContainsLeafNodeList.Contains(childOfLowestCommonAncestorNodeContainsLeafNode))
                {
                    childOfLowestCommonAncestorNodeContainsLeafNodeList.Add(childOfLowestCommonAncestorNodeContainsLeafNode);
                }
            }
            // The children found under the common ancestor must match the distinct branches the
            // selected nodes come from; a mismatch means the tree is inconsistent, so an exception
            // is thrown instead of returning false.
            if (allNodeListUnderChildOfLowestCommonAncestorList.Count != childOfLowestCommonAncestorNodeContainsLeafNodeList.Count)
            {
                throw new Exception("childOfAncestorNodeContainsLeafNodeList error");
            }
            foreach (QueryCondition node in allNodeListUnderChildOfLowestCommonAncestorList)
            {
                if (!childOfLowestCommonAncestorNodeContainsLeafNodeList.Contains(node))
                {
                    throw new Exception("childOfAncestorNodeContainsLeafNodeList error");
                }
            }

            // Every leaf under the affected branches must be selected; a branch that is only
            // partly selected cannot be moved as a whole.
            List<QueryCondition> allLeafInNodeGroupUnderChildOfLowestCommonAncestorList = new List<QueryCondition>();
            foreach (QueryCondition node in allNodeListUnderChildOfLowestCommonAncestorList)
            {
                ObservableCollection<QueryCondition> allLeafNodeListUnderSubTree = new ObservableCollection<QueryCondition>();
                if (node.IsParentNode)
                {
                    DataMiningUtility.AllLeafOfNodeToList(node, allLeafNodeListUnderSubTree);
                }
                else
                {
                    allLeafNodeListUnderSubTree.Add(node);
                }
                allLeafInNodeGroupUnderChildOfLowestCommonAncestorList.AddRange(allLeafNodeListUnderSubTree);
            }
            if (allLeafInNodeGroupUnderChildOfLowestCommonAncestorList.Count != nodeList.Count)
                return false;
            foreach (QueryCondition node in allLeafInNodeGroupUnderChildOfLowestCommonAncestorList)
            {
                if (!nodeList.Contains(node)) return false;
            }
            /*
             * Example:
             * A-X |
             *     |-B-Y
             *     |-C-Z
             * The nodes A,B,C is the selected nodes. X,Y,Z are their children. If the selected nodes are grouped together,
             * It equals to no change. So return false.
             */ 
            if (!lowestCommonAncestorNode.IsRootNode
                && allNodeListUnderChildOfLowestCommonAncestorList.Count == lowestCommonAncestorNode.ChildNodeList.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Group
        /// 1. Find the common parent
        /// 2. Create a And node as New Parent, and replace the Places of the child nodes of the common parent with the New Parent
        /// 3. Insert the child nodes under the New Parent
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="nodeList"></param>
        /// <returns></returns>  
        private bool GroupClause(QueryCondition rootNode, IList<QueryCondition> nodeList)
        {
            // Any exception while rearranging the tree is turned into a false result instead of
            // being passed to the caller.
            bool result;
            try
            {
                List<QueryCondition> childOfAncestorNodeContainsLeafNodeList = new List<QueryCondition>();
                QueryCondition ancestorNode = DataMiningUtility.FindLowestCommonAncestor(nodeList.ToList<QueryCondition>(), out childOfAncestorNodeContainsLeafNodeList);
                // The new AND node goes in at the smallest position among the children it
                // replaces, so the clause order is kept.
                int minIndex = ancestorNode.ChildNodeList.IndexOf(childOfAncestorNodeContainsLeafNodeList[0]);
                foreach (QueryCondition node in childOfAncestorNodeContainsLeafNodeList)
                {
                    int index = ancestorNode.ChildNodeList.IndexOf(node);
                    if (index < minIndex)
                    {
                        minIndex = index;
                    }
                }

                foreach (QueryCondition rootChildNode in childOfAncestorNodeContainsLeafNodeList)
                {
                    // Removal has to come after minIndex is computed, because removing children
                    // shifts the indexes.
                    ancestorNode.ChildNodeList.Remove(rootChildNode);
                }
                QueryCondition newRoot = new QueryCondition() { AndOr = AndOR.AND, ParentNode = ancestorNode };
                ancestorNode.ChildNodeList.Insert(minIndex, newRoot);

                newRoot.ChildNodeList = new List<QueryCondition>();
                newRoot.ChildNodeList.AddRange(childOfAncestorNodeContainsLeafNodeList);
                foreach (QueryCondition node in childOfAncestorNodeContainsLeafNodeList)
                {
                    node.ParentNode = newRoot;
                }
                // The flat UI list is rebuilt from the changed tree, so later selections and index
                // checks see the new structure.
                rootNode.NodeListForUI = DataMiningModelConverter.ToListQueryFromTreeQuery(rootNode);
                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }
    }
}
