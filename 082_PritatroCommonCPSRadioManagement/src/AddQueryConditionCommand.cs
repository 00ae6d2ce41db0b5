/*
 * Appends one blank condition under the root of the query being edited. It picks the connector
 * choices from how many conditions exist, gives the condition the root's query type and the full
 * operator list, then rebuilds the flat list shown to the user from the tree and marks the query
 * changed.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Adds a new blank condition at the end of the query's condition tree, set up as
    /// InsertQueryConditionCommand sets up the condition it inserts. paras[0] is the
    /// QueryEditorContext.
    /// </summary>
    internal class AddQueryConditionCommand : CommandBase
    {
        /// <summary>
        /// Refuses when paras[0] is not a QueryEditorContext or has no root, which lets ExecuteCmd
        /// cast without checks.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            return (paras[0] as QueryEditorContext)?.RootQueryCondition != null;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            QueryCondition rootNode = ((QueryEditorContext)paras[0]).RootQueryCondition;
            if (rootNode.ChildNodeList == null)
            {
                rootNode.ChildNodeList = new List<QueryCondition>();
            }

            // The first condition has no connector; every later one is joined by AND or OR.
            var newQueryCondition = new QueryCondition { AvailableAndOr = new ObservableCollection<AndOR>() };
            // Count is read before the Add below: on an empty list the new node gets only None;
            // with two existing nodes it gets AND or OR, with AND selected.
            if (rootNode.ChildNodeList.Count == 0)
            {
                newQueryCondition.AvailableAndOr.Add(AndOR.None);
                newQueryCondition.AndOr = AndOR.None;
            }
            else
            {
                newQueryCondition.AvailableAndOr.Add(AndOR.AND);
                newQueryCondition.AvailableAndOr.Add(AndOR.OR);
                newQueryCondition.AndOr = AndOR.AND;
            }

            newQueryCondition.ParentNode = rootNode;
            rootNode.ChildNodeList.Add(newQueryCondition);

            DataMiningUtility.InitialSetTypeListByQueryType(newQueryCondition, rootNode.QueryType);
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
            // GEQ is preselected from the eight operators offered.
            newQueryCondition.Operator = Operator.GEQ;
            newQueryCondition.Validator = new QueryConditionValidator();

            // The UI list is built from the tree, so without this rebuild the new node would be in
            // the tree but not on screen.
            rootNode.NodeListForUI = DataMiningModelConverter.ToListQueryFromTreeQuery(rootNode);
            // Marks the query as changed.
            rootNode.DirtyFlag = true;
            return true;
        }
    }
}
