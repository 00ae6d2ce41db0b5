/*
 * Inserts a new, empty query condition into the condition tree, placed just above the last
 * selected condition in the editor's flat list. CanExecute requires a root condition and at least
 * one selected condition. When the selected row is the first one, the new node becomes the root's
 * first child with None as its only AND/OR choice, and the former first row gets AND and OR.
 * Otherwise the node goes into the lowest common ancestor of the selected row and the row above
 * it, right before the branch that holds the selected row. The new node then gets default
 * operators and types, and the flat list is rebuilt from the tree.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class InsertQueryConditionCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            QueryEditorContext context = paras[0] as QueryEditorContext;
            QueryCondition rootQueryCondition = context.RootQueryCondition;
            IList<QueryCondition> selectedQueryConditions = context.SelectedQueryConditions;

            // An empty selection gives false, so ExecuteCmd can rely on at least one selected
            // condition.
            if (rootQueryCondition == null || selectedQueryConditions == null
                 || !selectedQueryConditions.Any())
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            QueryEditorContext context = paras[0] as QueryEditorContext;
            QueryCondition rootQueryCondition = context.RootQueryCondition;

            // A root built elsewhere may still have a null child list, and the first-row branch
            // below inserts straight into it.
            if (rootQueryCondition.ChildNodeList == null)
            {
                rootQueryCondition.ChildNodeList = new List<QueryCondition>();
            }

            var conditions = context.SelectedQueryConditions;
            // With several rows selected, only the last one in the collection decides where the
            // new condition goes.
            QueryCondition seletcedNodeToDoInsert = conditions.ElementAt(conditions.Count - 1);

            // The root is flagged dirty before the insert and stays flagged even if the insert
            // then fails.
            rootQueryCondition.DirtyFlag = true;
            return InsertQueryCondition(rootQueryCondition, seletcedNodeToDoInsert);
        }

        private bool InsertQueryCondition(QueryCondition rootNode, QueryCondition seletcedNodeToDoInsert)
        {
            bool result = false;
            try
            {
                var newQueryCondition = (QueryCondition)null;
                // If the selected node is not in NodeListForUI, IndexOf gives -1, the else branch
                // reads index -2, and the catch below turns that into false.
                int index = rootNode.NodeListForUI.IndexOf(seletcedNodeToDoInsert);
                if (index == 0)
                {
                    // If the selected to be inserted behind node is the first condition node, set the
                    // andor of the first node to and.
                    rootNode.NodeListForUI[0].AndOr = AndOR.AND;
                    // The former first row now has a row before it, so it gets both joining
                    // choices.
                    var aosList = new ObservableCollection<AndOR>()
                    {
                        AndOR.AND, AndOR.OR
                    };
                    rootNode.NodeListForUI[0].AvailableAndOr = aosList;

                    newQueryCondition = new QueryCondition()
                    {
                        AvailableAndOr = new ObservableCollection<AndOR>()
                    };
                    // The new first row has nothing before it to join to, so None is its only
                    // choice.
                    newQueryCondition.AvailableAndOr.Add(AndOR.None);
                    newQueryCondition.AndOr = AndOR.None;

                    // Set parent for the new inserted QueryCondition.
                    rootNode.ChildNodeList.Insert(0, newQueryCondition);
                    newQueryCondition.ParentNode = rootNode;
                }
                else
                {
                    var ancestorNodeList = new List<QueryCondition>();
                    QueryCondition previousNode = rootNode.NodeListForUI[index - 1];

                    // find lowest common ancestor and insert the new condition node to its ChildNodeList
                    // prepare search nodes
                    var conditionNodes = new List<QueryCondition>
                    {
                        seletcedNodeToDoInsert,
                        previousNode
                    };

                    // The ancestor found for the selected row and the row above it is the deepest
                    // node that holds both, so the new row joins the same group level as both
                    // neighbours.
                    var parentNode = DataMiningUtility.FindLowestCommonAncestor(conditionNodes, out ancestorNodeList);

                    newQueryCondition = new QueryCondition()
                    {
                        AvailableAndOr = new ObservableCollection<AndOR>()
                    };
                    newQueryCondition.AvailableAndOr.Add(AndOR.AND);
                    newQueryCondition.AvailableAndOr.Add(AndOR.OR);

                    newQueryCondition.AndOr = AndOR.AND;

                    // This is the child of parentNode whose subtree contains the selected row.
                    // Inserting at its index puts the new node before that whole branch rather
                    // than inside it.
                    QueryCondition ancestorNodeOfLastConditionNode = DataMiningUtility.GetChildOfAncestorNodeContainsLeafNode(parentNode, seletcedNodeToDoInsert);
                    int insertIndex = parentNode.ChildNodeList.IndexOf(ancestorNodeOfLastConditionNode);
                    newQueryCondition.ParentNode = parentNode;

                    // Insert the new inserted QueryCondition.
                    parentNode.ChildNodeList.Insert(insertIndex, newQueryCondition);
                }

                // Extend Operators and Types based on the selected node to be added.
                DataMiningUtility.InitialSetTypeListByQueryType(newQueryCondition, rootNode.QueryType);

                // The query type is copied from the root so the new row matches the rest of the
                // query.
                newQueryCondition.QueryType = rootNode.QueryType;
                newQueryCondition.AvailableOperators = new ObservableCollection<Operator>()
                {
                    Operator.EQ,
                    Operator.GEQ,
                    Operator.GT,
                    Operator.LEQ,
                    Operator.LT,
                    Operator.NEQ,
                    Operator.InRange,
                    Operator.Contains };

                // GEQ is the default, picked from the eight operators offered above.
                newQueryCondition.Operator = Operator.GEQ;

                newQueryCondition.Validator = new QueryConditionValidator();
                // The flat list is regenerated from the tree, so the index values used above hold
                // only until this line.
                rootNode.NodeListForUI = DataMiningModelConverter.ToListQueryFromTreeQuery(rootNode);

                result = true;
            }
            catch
            {
            }

            // Any exception in the block is swallowed, so false is the only sign of failure, and
            // any steps already done stay applied.
            return result;
        }
    }
}
