/*
 * Converts data-mining query trees in both directions between the UI model (QueryCondition) and
 * the server entity model (QueryNode). ToServerModel copies the tree node by node, then moves each
 * non-first group's And/Or up from its first leaf onto the group itself. ToUiModel copies the tree
 * back, moves each group's And/Or down onto its first leaf, and flattens the leaves into a list
 * for display. While flattening, each leaf gets a GroupClauses string made of two-character codes,
 * one pair per enclosing group level. Both directions rely on leaves having a null ChildNodeList
 * and groups having a list.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public static class DataMiningModelConverter
    {
        #region (QueryNode)localData.ToServerModel()

        public static Server.EntityModel.QueryNode ToServerModel(this QueryCondition localData)
        {
            // The tree is built completely first because FormatQueryNodeAndOr needs the full child
            // lists to find each group's first leaf.
            var rootNode = RecursiveCreateQueryNode(localData, null);
            FormatQueryNodeAndOr(rootNode);
            return rootNode;
        }

        /// <summary>
        /// Copies one node without its children. Group nodes carry only the And/Or; leaves also
        /// carry set type, field, operator, value, target set type and index.
        /// </summary>
        private static Server.EntityModel.QueryNode CreateQueryNode(QueryCondition sourceNode)
        {
            var targetNode = new Server.EntityModel.QueryNode()
            {
                AndOr = (Server.CommonDBConstants.AndOR)sourceNode.AndOr                
            };

            if (!sourceNode.IsParentNode)
            {
                targetNode.SetType = sourceNode.SetTypeDB;
                targetNode.UISetType = sourceNode.SetTypeBinding;
                targetNode.FieldUIName = sourceNode.FieldBindingName;
                targetNode.FieldDBName = sourceNode.FieldDBName;
                targetNode.FieldDataType = sourceNode.FieldDataType;
                targetNode.FieldLocation = sourceNode.FieldLocation;
                targetNode.Operator = sourceNode.Operator;
                targetNode.UIValue = sourceNode.ValueUI;
                // A missing DB value is replaced by a default for its type, so a leaf with no
                // value still sends a string for String, Boolean, Int and UInt fields.
                targetNode.Value = sourceNode.ValueDB ?? GetDefaultValue(sourceNode.FieldDataType);
                targetNode.TargetSetType = sourceNode.TargetSetTypeDB;
                targetNode.Index = sourceNode.IndexDB;
            }

            return targetNode;
        }

        //Get value by filed type if value is null
        private  static  string GetDefaultValue(DBFieldType fieldType)
        {
            // Any other field type has no default and falls through to null.
            switch (fieldType)
            {
                case DBFieldType.String:
                    return string.Empty;
                case DBFieldType.Boolean:
                    return "false";
                case DBFieldType.Int:
                case DBFieldType.UInt:
                    return "0";
            }
            return null;
        }

        /// <summary>
        /// Depth-first copy. Each node is added to its parent's list before its own children are
        /// visited, so sibling order from the source is kept. Only group nodes get a list, which is
        /// what lets a null list mark a leaf later.
        /// </summary>
        private static Server.EntityModel.QueryNode RecursiveCreateQueryNode(QueryCondition sourceInputNode, Server.EntityModel.QueryNode  targetParentNode)
        {
            var targetNode = CreateQueryNode(sourceInputNode);

            if (sourceInputNode.IsParentNode)
            {
                targetNode.ChildNodeList = new List<Server.EntityModel.QueryNode>();
            }

            if (targetParentNode != null)
            {
                // This works because the parent was created from a group node and so already has a
                // list.
                targetParentNode.ChildNodeList.Add(targetNode);
            }

            if (sourceInputNode.ChildNodeList != null)
            {
                foreach (var child in sourceInputNode.ChildNodeList)
                {
                    RecursiveCreateQueryNode(child, targetNode);
                }
            }

            return targetNode;
        }

        // Sync logical operator to actual node:
        // 1. Remove extra logical operator
        // 2. Move and-or to the first leaf
        private static void FormatQueryNodeAndOr(Server.EntityModel.QueryNode inputNode)
        {
            // This is only reached when the root itself is a leaf, since recursion below goes into
            // groups only. A single condition needs no connector.
            if (inputNode.ChildNodeList == null)
            {
                inputNode.AndOr = 0;
                return;
            }

            // Example: children [G1, leaf, G2], where G2's first leaf holds Or. G1 is first, so
            // its And/Or is cleared. G2 takes Or from that leaf and the leaf is set to 0, so the
            // connector now sits between the groups rather than inside G2.
            foreach (var childNode in inputNode.ChildNodeList)
            {
                if (childNode.IsParentNode)
                {
                    if (inputNode.ChildNodeList.First() == childNode)
                    {
                        childNode.AndOr = 0;
                    }
                    else
                    {
                        var firstChild = childNode.FirstLeafOfQueryNode();
                        childNode.AndOr = firstChild.AndOr;
                        firstChild.AndOr = 0;
                    }
                }
                if (childNode.IsParentNode)
                    FormatQueryNodeAndOr(childNode);
            }
        }
        #endregion

        #region dbNode.ToUiModel()

        /// <summary>
        /// The tree is built, connectors are moved down to leaves, and the leaves are flattened.
        /// Each row in the flattened list then has its DB value re-derived and gets a
        /// QueryConditionValidator, so later property changes are checked. The list is stored on
        /// the root in NodeListForUI.
        /// </summary>
        public static QueryCondition ToUiModel(this Pritatro.CommonCPS.Server.EntityModel.QueryNode rawData, Server.CommonDBConstants.DataMiningQueryType queryType)
        {
            QueryCondition queryResult = null;

            queryResult = RecursiveCreateQueryCondition(rawData, null, queryType);

            FormatQueryConditionAndOr(queryResult);

            ObservableCollection<QueryCondition> manualList = queryResult.ToListQueryFromTreeQuery();

            foreach (var item in manualList)
            {
                string conditionDBValue;
                // The out value is not used here; the call is made for its effect on the item,
                // including its field location.
                item.ParseUIValueToDBValueAndSetFieldLocationByValue(out conditionDBValue);
                item.Validator = new QueryConditionValidator();
            }

            queryResult.NodeListForUI = manualList;

            return queryResult;
        }
        

        public static ObservableCollection<QueryCondition> ToListQueryFromTreeQuery(this QueryCondition treeNode)
        {
            // Clearing earlier codes first stops a repeated call from appending new pairs onto
            // strings left over from the previous run.
            if (treeNode.NodeListForUI != null)
                foreach (var queryItem in treeNode.NodeListForUI)
                {
                    queryItem.GroupClauses = string.Empty;
                }
            CaculateGroupClauses(treeNode);
            var manualQueryConditionList = new ObservableCollection<QueryCondition>();
            FormatGroupClauses(treeNode, manualQueryConditionList);
            // The first row cannot be joined to a row before it, so its connector is forced to
            // None and None is its only choice.
            if (manualQueryConditionList.Any())
            {
                manualQueryConditionList[0].AndOr = Server.CommonDBConstants.AndOR.None;
                manualQueryConditionList[0].AvailableAndOr = new ObservableCollection<Server.CommonDBConstants.AndOR>() { Server.CommonDBConstants.AndOR.None };
            }
            return manualQueryConditionList;
        }

        /// <summary>
        /// Works like RecursiveCreateQueryNode, but also sets ParentNode so each condition can
        /// reach its parent.
        /// </summary>
        private static QueryCondition RecursiveCreateQueryCondition(Server.EntityModel.QueryNode sourceInputNode, QueryCondition targetParentNode, Server.CommonDBConstants.DataMiningQueryType queryType)
        {
            QueryCondition targetNode = CreateQueryConditionNode(sourceInputNode,queryType);

            if (sourceInputNode.IsParentNode)
            {
                targetNode.ChildNodeList = new List<QueryCondition>();
            }

            if (targetParentNode != null)
            {
                targetParentNode.ChildNodeList.Add(targetNode);
            }

            targetNode.ParentNode = targetParentNode;

            if (sourceInputNode.ChildNodeList != null)
            {
                foreach (var child in sourceInputNode.ChildNodeList)
                {
                    RecursiveCreateQueryCondition(child, targetNode, queryType);
                }
            }

            return targetNode;
        }

        /// <summary>
        /// Order matters here. The set type list must be initialised before
        /// SetTypeBindingUIDictionary is read, and the field list must be set before
        /// UIFieldInfoList is searched. Operators and value choices must be set before Operator and
        /// ValueDB are assigned. A stored set type or field name that is missing from those lists
        /// makes the dictionary lookup or First throw.
        /// </summary>
        private static QueryCondition CreateQueryConditionNode(Server.EntityModel.QueryNode sourceNode, Server.CommonDBConstants.DataMiningQueryType queryType)
        {
            var targetNode = new QueryCondition
            {
                AndOr = sourceNode.AndOr,
                QueryType = queryType
            };

            if (!sourceNode.IsParentNode)
            {
                targetNode.AvailableAndOr = new ObservableCollection<Server.CommonDBConstants.AndOR>()
                { Server.CommonDBConstants.AndOR.And, Server.CommonDBConstants.AndOR.Or };
                
                DataMiningUtility.InitialSetTypeListByQueryType(targetNode, queryType);

                targetNode.SetTypeDB = sourceNode.SetType;
                targetNode.TargetSetTypeDB = sourceNode.TargetSetType;
                targetNode.IndexDB = sourceNode.Index;

                targetNode.SetTypeBinding = sourceNode.UISetType;
                if (!string.IsNullOrEmpty(targetNode.SetTypeBinding))
                {
                    targetNode.SetTypeUI = targetNode.SetTypeBindingUIDictionary[targetNode.SetTypeBinding];
                }

                if (!string.IsNullOrEmpty(targetNode.SetTypeBinding))
                {
                    targetNode.SetFieldList();
                }

                targetNode.FieldBindingName = sourceNode.FieldUIName;
                if (!string.IsNullOrEmpty(targetNode.FieldBindingName))
                {
                    targetNode.FieldUIName = targetNode.UIFieldInfoList.First(item => item.FieldName == targetNode.FieldBindingName).UiLable;
                }
                targetNode.FieldDBName = sourceNode.FieldDBName;
                targetNode.FieldDataType = sourceNode.FieldDataType;

                targetNode.SetAvailableOperatorAndValueForField();
                targetNode.Operator = sourceNode.Operator;
                targetNode.ValueDB = sourceNode.Value;
                // For a field with a choice map, the shown text is looked up by DB value;
                // otherwise the stored UI text is used.
                if (targetNode.ValueChoiceMap != null && targetNode.ValueDB != null && targetNode.ValueChoiceMap.ContainsKey(targetNode.ValueDB))
                {
                    targetNode.ValueUI = targetNode.ValueChoiceMap[targetNode.ValueDB];
                }
                else
                {
                    targetNode.ValueUI = sourceNode.UIValue;
                }
                targetNode.FieldLocation = sourceNode.FieldLocation;
            }
            return targetNode;
        }

        // Calculate group clause of each leaf
        private static void CaculateGroupClauses(QueryCondition inputNode)
        {
            // For every group, each leaf below it at any depth gets one pair appended: "01" for
            // the first leaf, "11" for the last and "10" for the rest. A group with a single leaf
            // gives it "01". Recursing into child groups adds one more pair per deeper level, so
            // pairs run from outer to inner.
            var manualQueryConditionList = new ObservableCollection<QueryCondition>();
            if (inputNode.ChildNodeList != null)
            {
                inputNode.AllLeafOfNodeToList(manualQueryConditionList);
                foreach (var leaf in manualQueryConditionList)
                {
                    if (leaf == manualQueryConditionList.First())
                    {
                        var groupClausesBuilder = new StringBuilder(leaf.GroupClauses);
                        leaf.GroupClauses = groupClausesBuilder.Append("01").ToString();
                    }
                    else if (leaf == manualQueryConditionList.Last())
                    {
                        var groupClausesBuilder = new StringBuilder(leaf.GroupClauses);
                        leaf.GroupClauses = groupClausesBuilder.Append("11").ToString();
                    }
                    else
                    {
                        var groupClausesBuilder = new StringBuilder(leaf.GroupClauses);
                        leaf.GroupClauses = groupClausesBuilder.Append("10").ToString();
                    }
                }
            }

            if (inputNode.ChildNodeList != null)
            {
                foreach (var child in inputNode.ChildNodeList)
                {
                    CaculateGroupClauses(child);
                }
            }
        }

        // Remove extra clauses and fill blank clauses for every leaf
        private static void FormatGroupClauses(QueryCondition inputNode, ObservableCollection<QueryCondition> manualQueryConditionList)
        {
            inputNode.AllLeafOfNodeToList(manualQueryConditionList);
            List<int> sizes = manualQueryConditionList.Select(item => item.GroupClauses.Length).ToList();
            if (sizes != null && sizes.Any())
            {
                // The first pair comes from the root pass and is stripped, and every row is padded
                // with '0' to the longest remaining length. Example, with leaves in tree order:
                // root children A, B and group G(C, D). The root pass gives A "01", B "10", C
                // "10", D "11", and G adds "01" to C and "11" to D. The longest length is 4, so
                // max is 2, and the rows become A "00", B "00", C "01", D "11". When every string
                // holds just one pair, max would be 0 and is raised to 2.
                int max = sizes.Max() - 2;
                if (max == 0)
                {
                    max = 2;
                }

                foreach (var leaf in manualQueryConditionList)
                {
                    if (leaf.GroupClauses.Length >= 2)
                    {
                        leaf.GroupClauses = leaf.GroupClauses.Substring(2);
                    }
                    if (leaf.GroupClauses.Length < max)
                    {
                        leaf.GroupClauses = leaf.GroupClauses.PadRight(max, '0');
                    }
                }
            }
        }

        // Sync logical operator to actual node:
        // 1. Remove extra logical operator
        // 2. Move and-or to the first leaf
        private static void FormatQueryConditionAndOr(QueryCondition inputNode)
        {
            // Leaves end up with None; this branch is reached only when the root itself is a leaf.
            if (inputNode.ChildNodeList == null)
            {
                inputNode.AndOr = Server.CommonDBConstants.AndOR.None;
                return;
            }
            foreach (var childNode in inputNode.ChildNodeList)
            {
                if (childNode.IsParentNode)
                {
                    // Only a group holding And or Or passes its connector to the leaf returned by
                    // FirstLeafOfQueryCondition; the group is then set to None. This reverses the
                    // move made by FormatQueryNodeAndOr.
                    if (childNode.AndOr == Server.CommonDBConstants.AndOR.And || childNode.AndOr == Server.CommonDBConstants.AndOR.Or)
                    {
                        var firstChild = childNode.FirstLeafOfQueryCondition();
                        firstChild.AndOr = childNode.AndOr;
                        childNode.AndOr = Server.CommonDBConstants.AndOR.None;
                    }
                }
                if (childNode.IsParentNode)
                    FormatQueryConditionAndOr(childNode);
            }
        }
        #endregion
    }
}
