/*
 * Helpers for a query editor that walk QueryCondition and QueryNode trees, list the set types and
 * fields a user may query, and turn a chosen field and typed text into operators, value choices, a
 * stored value and a field location. State lives on the QueryCondition being edited and in the
 * DataMiningDataCache singleton, which holds per-set-type field lists and an embedded-to-top set
 * type map. GetBindingField resolves a set type and field name into a FieldBase and caches both
 * the Set and the field on the condition, and most of the field-typed logic goes through it. For
 * view-column set types, SetAvailableOperatorAndValueForField and the value parser instead look
 * the field up in UIFieldInfoList, so SetFieldList must fill that list first. The parser then
 * reverses the ValueChoiceMap built by SetAvailableOperatorAndValueForField, so that map must be
 * built before a chosen text can be turned back into its stored key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;
using System.Text;
using System.Collections.ObjectModel;
using CommonServiceLocator;
using RMCBLL;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using System.Globalization;
using System.Threading;


using BL.Constructor.Interface;
using BL.Core.Interface;

using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;



namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// contains common function for data mining
    /// </summary>
    public static class DataMiningUtility
    {


        /// <summary>
        /// get all childs of one node, and fill them into a ObservableCollection
        /// </summary>
        /// <param name="inputNode">the node need get all child</param>
        /// <param name="queryConditionList">output ObservableCollection </param>
        public static void AllLeafOfNodeToList(this QueryCondition inputNode, ObservableCollection<QueryCondition> queryConditionList)
        {
            // Walks depth first: parent nodes are recursed into and only nodes whose IsParentNode
            // is false are appended, so leaves arrive in left-to-right tree order. The output
            // collection is not cleared first, the input node itself is never added even when it
            // is a leaf, and a null child list adds nothing.
            if (inputNode.ChildNodeList != null)
            {
                foreach (var item in inputNode.ChildNodeList)
                {
                    if (item.IsParentNode)
                    {
                        // Recursion shares the same output collection, so every leaf under this
                        // child lands before any leaf of the child's later siblings.
                        AllLeafOfNodeToList(item, queryConditionList);
                    }
                    else
                    {
                        queryConditionList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// find first leaf under query node
        /// </summary>
        /// <param name="inputNode">start leaf</param>
        /// <returns>return the first leaf node, if not leaf node exist then return null</returns>
        public static QueryNode FirstLeafOfQueryNode(this QueryNode inputNode)
        {
            // Only a null child list yields null; otherwise the first child is taken by index, so
            // the search always follows the leftmost branch down to the first node whose
            // IsParentNode is false.
            if (inputNode.ChildNodeList != null)
            {
                QueryNode theFirstChild = inputNode.ChildNodeList[0];
                if (theFirstChild.IsParentNode)
                {
                    return FirstLeafOfQueryNode(theFirstChild);
                }
                else
                {
                    return theFirstChild;
                }
            }
            return null;
        }


        /// <summary>
        /// find first leaf under query condition
        /// </summary>
        /// <param name="inputNode">start leaf</param>
        /// <returns>return the first leaf node, if not leaf node exist then return null</returns>
        public static QueryCondition FirstLeafOfQueryCondition(this QueryCondition inputNode)
        {
            // Same leftmost descent as FirstLeafOfQueryNode, over QueryCondition trees: a null
            // child list returns null, and a first child that is a parent is searched recursively
            // instead of being returned.
            if (inputNode.ChildNodeList != null)
            {
                QueryCondition theFirstChild = inputNode.ChildNodeList[0];
                if (theFirstChild.IsParentNode)
                {
                    return FirstLeafOfQueryCondition(theFirstChild);
                }
                else
                {
                    return theFirstChild;
                }
            }

            return null;
        }


        /// <summary>
        /// this function is try to fine tree node which is Lowest CommonAncestor.
        /// </summary>
        /// <param name="nodeList">input nodeList</param>
        /// <param name="childOfAncestorContainsNodes">the output parameter is contain all leaf's ancector which is derret child of Lowest CommonAncestor</param>
        /// <returns>the </returns>
        public static QueryCondition FindLowestCommonAncestor(List<QueryCondition> nodeList, out List<QueryCondition> childOfAncestorContainsNodes)
        {
            // The out list starts null and is reassigned on every pass of the loop below, so on
            // return it holds the distinct ancestors from the pass just before the single common
            // ancestor was reached.
            childOfAncestorContainsNodes = null;
            // step1, get all ancestor list contain in nodeList, and all node's min Deep
            // First step is try to filter out the ansecor of the leaf we neet, so we use a current list to check wether the ancestor is the anscestor of tragety leaf item
            List<QueryCondition> ansesterListOfAllLeafList = new List<QueryCondition>();
            // Every node is first lifted to the smallest Deep among them, so that all candidates
            // sit on one level and later lifts stay aligned. An empty nodeList makes Min throw
            // InvalidOperationException.
            int minDeep = nodeList.Select(item => item.Deep).Min();
            foreach (QueryCondition aLeafNode in nodeList)
            {
                var currentNode = aLeafNode;
                // Climbs Deep minus minDeep parents. Example: leaf A at depth 3 under P at depth 2
                // under R, and leaf B at depth 2 under R, give minDeep 2; A climbs once to P, B
                // does not move, and the list becomes [P, B].
                for (int i = aLeafNode.Deep - minDeep; i > 0; i--)
                {
                    currentNode = currentNode.ParentNode;
                }

                // Duplicates are dropped so that leaves sharing an ancestor at this level count
                // once.
                if (!ansesterListOfAllLeafList.Contains(currentNode))
                {
                    ansesterListOfAllLeafList.Add(currentNode);
                }
            }

            // loop step2 until there just one item in ancestorlist
            List<QueryCondition> ancestorList = ansesterListOfAllLeafList;
            List<QueryCondition> newAncestorList;
            // The loop always lifts at least once, so the returned node lies strictly above the
            // minimum depth. If step 1 already left a single node, or only one node was given, the
            // out list is that node alone and its parent is returned.
            do
            {
                newAncestorList = new List<QueryCondition>();

                // step2, based on the ancestor in step1, save their all parent
                foreach (QueryCondition nodeItem in ancestorList)
                {
                    // Each pass replaces the list with the distinct parents of its members;
                    // because all members share a depth, their parents share one too.
                    if (!newAncestorList.Contains(nodeItem.ParentNode))
                    {
                        newAncestorList.Add(nodeItem.ParentNode);
                    }
                }

                // The list before this lift is kept as the answer's children. Continuing the
                // example, [P, B] lifts to [R], the loop stops on a count of one, the out list is
                // [P, B] and R is returned.
                childOfAncestorContainsNodes = ancestorList;
                ancestorList = newAncestorList;
            }
            while (newAncestorList.Count != 1);

            return ancestorList[0];
        }


        /// <summary>
        /// get the child node of ancestorNode which is parent of leaf node
        /// </summary>
        /// <param name="ancestorNode">acensorNode</param>
        /// <param name="leafNode">input leaf node which need return</param>
        /// <returns>return node which is child of ancestorNode and also parent of leafNode</returns>
        public static QueryCondition GetChildOfAncestorNodeContainsLeafNode(QueryCondition ancestorNode, QueryCondition leafNode)
        {
            // Number of parent steps from the leaf to the level just below the ancestor. Example:
            // ancestor Deep 1 and leaf Deep 4 give 2 steps, landing on the depth-2 node on the
            // leaf's path. A direct child gives 0 and is returned itself, as is any leaf not
            // deeper than the ancestor, since the loop then never runs.
            int Deepth = leafNode.Deep - ancestorNode.Deep - 1;
            QueryCondition result = leafNode;
            while(Deepth>0)
            {
                result = result.ParentNode;
                Deepth--;
            }

            return result;
        }


        /// <summary>
        /// Fills AvailableOperators, ValueChoiceMap, AvailableValues, ValueEditType and
        /// FieldDataType from the type of the selected field. View-column set types are typed by
        /// the matching UIFieldInfo.FieldType; all other set types are typed by the node of the
        /// field resolved through GetBindingField, which also caches that field on the condition.
        /// ValueChoiceMap maps stored keys to display texts and AvailableValues lists those texts,
        /// which ParseUIValueToDBValueAndSetFieldLocationByValue later maps back to keys.
        /// </summary>
        public static void SetAvailableOperatorAndValueForField(this QueryCondition queryCondition)
        {
            if (IsSetTypeViewColumn(queryCondition))
            {
                // First throws InvalidOperationException when UIFieldInfoList has no entry for
                // FieldBindingName, so SetFieldList must have filled the list for this set type.
                // Field types other than string, bool and int match no branch and leave the
                // condition unchanged.
                UIFieldInfo UIField = queryCondition.UIFieldInfoList.First(item => item.FieldName == queryCondition.FieldBindingName);
                if (UIField.FieldType == typeof(string))
                {
                    // Plain string columns get every operator, including Contains and IsNull, and
                    // this branch builds no ValueChoiceMap.
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.Contains,
                              Operator.EqualsTo,
                              Operator.GreaterThan,
                              Operator.GreaterThanAndOrEqual,
                              Operator.LessThan,
                              Operator.LessThanAndOrEqual,
                              Operator.IsNull,
                              Operator.NotEqualsTo
                    };

                    queryCondition.ValueEditType = ValueEditType.None;
                    queryCondition.FieldDataType = DBFieldType.String;

                    // ModifiedDate is declared as a string column but is queried as a date:
                    // Contains and IsNull are removed and the data type becomes DateTime, matching
                    // the date parsing applied to this name when the value is converted.
                    if (queryCondition.FieldBindingName == "ModifiedDate")
                    {
                        queryCondition.FieldDataType = DBFieldType.DateTime;
                        queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                        {
                            Operator.EqualsTo,
                            Operator.GreaterThan,
                            Operator.GreaterThanAndOrEqual,
                            Operator.LessThan,
                            Operator.LessThanAndOrEqual,
                            Operator.NotEqualsTo
                        };
                    }
                }
                else if (UIField.FieldType == typeof(Boolean?) ||
                         UIField.FieldType == typeof(Boolean))
                {
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.NotEqualsTo
                    };

                    // Keys are the stored values and values are the localized display texts; the
                    // user picks a display text, and the reverse lookup during parsing turns it
                    // back into the True or False key.
                    queryCondition.ValueChoiceMap = new Dictionary<string, string>
                    {
                        {"True", Resources.General_Yes},
                        {"False", Resources.General_No}
                    };

                    queryCondition.AvailableValues = new ObservableCollection<String>(queryCondition.ValueChoiceMap.Values);

                    queryCondition.ValueEditType = ValueEditType.Choice;
                    queryCondition.FieldDataType = DBFieldType.Boolean;
                }
                else if (UIField.FieldType == typeof(int?) ||
                         UIField.FieldType == typeof(int))
                {
                    // Integer view columns get the comparison operators without Contains or
                    // IsNull, and their text is later read by ParseInteger.
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.GreaterThan,
                        Operator.GreaterThanAndOrEqual,
                        Operator.LessThan,
                        Operator.LessThanAndOrEqual,
                        Operator.NotEqualsTo
                    };
                    queryCondition.ValueEditType = ValueEditType.None;
                    queryCondition.FieldDataType = DBFieldType.Int32;
                }
            }
            else
            {
                // Choice data from an earlier field is cleared first, so fields that build no
                // choice list, such as plain strings, end with none.
                queryCondition.AvailableValues = null;
                queryCondition.ValueChoiceMap = null;

                FieldBase bindingField = DataMiningUtility.GetBindingField(queryCondition);

                // An unresolved field (empty set type or field name, or a name not found) gets the
                // full string operator list and keeps its previous edit type and data type.
                if (bindingField == null)
                {
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.Contains,
                              Operator.EqualsTo,
                              Operator.GreaterThan,
                              Operator.GreaterThanAndOrEqual,
                              Operator.LessThan,
                              Operator.LessThanAndOrEqual,
                              Operator.IsNull,
                              Operator.NotEqualsTo
                    };

                    return;
                }


                // The branches test the field's Node against interfaces in a fixed order, and the
                // two MultiSelectionList branches test the field object itself; the first match
                // wins, so a field whose node is an IListField never reaches the
                // MultiSelectionList_ListField branch.
                if (bindingField.Node is IBoolField)
                {
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.NotEqualsTo
                    };

                    queryCondition.ValueChoiceMap = new Dictionary<string, string>
                    {
                        {"True", Resources.General_Yes},
                        {"False", Resources.General_No}
                    };

                    queryCondition.AvailableValues = new ObservableCollection<String>(queryCondition.ValueChoiceMap.Values);
                    queryCondition.ValueEditType = ValueEditType.Choice;
                    queryCondition.FieldDataType = DBFieldType.Boolean;
                }
                else if (bindingField.Node is IDecimalField)
                {
                    // Decimal and integer nodes share the comparison operator set; the node is
                    // cast again to read its custom range settings.
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.GreaterThan,
                        Operator.GreaterThanAndOrEqual,
                        Operator.LessThan,
                        Operator.LessThanAndOrEqual,
                        Operator.NotEqualsTo
                    };

                    IDecimalField decimalField = bindingField.Node as IDecimalField;

                    // For a custom range each numeric key becomes a string mapped to the text of
                    // its resource ID, and the sorted display texts become the suggestions. The
                    // parse step accepts either one of these texts, swapped for its key, or a
                    // plain number.
                    if (decimalField.IsCustomRange)
                    {
                        queryCondition.ValueChoiceMap = new Dictionary<string, string>();

                        var customValueChoiceMap = decimalField.CustomValueChoiceMap;

                        foreach (var keyValueItem in customValueChoiceMap)
                        {
                            string tempStr = PacResourceFactory.Instance().GetStringByResourceID(keyValueItem.Value, null);
                            // Keys are formatted with the current culture because ParseDecimal and
                            // ParseInteger read them back with the current culture once a display
                            // text is swapped for its key.
                            queryCondition.ValueChoiceMap.Add(keyValueItem.Key.ToString(CultureInfo.CurrentCulture), tempStr);
                        }

                        var valueChoice = queryCondition.ValueChoiceMap.Values.ToList();
                        valueChoice.Sort();
                        queryCondition.AvailableValues = new ObservableCollection<String>(valueChoice);

                        queryCondition.ValueEditType = ValueEditType.None;
                    }
                    else
                    {
                        queryCondition.ValueEditType = ValueEditType.None;
                    }

                    queryCondition.ValueEditType = ValueEditType.None;
                    queryCondition.FieldDataType = DBFieldType.Decimal;
                }
                else if (bindingField.Node is IIntegerField)
                {
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.GreaterThan,
                        Operator.GreaterThanAndOrEqual,
                        Operator.LessThan,
                        Operator.LessThanAndOrEqual,
                        Operator.NotEqualsTo
                    };

                    IIntegerField integerField = bindingField.Node as IIntegerField;

                    // Same custom-range mapping as the decimal branch, with integer keys and the
                    // Int32 data type.
                    if (integerField.IsCustomRange)
                    {
                        queryCondition.ValueChoiceMap = new Dictionary<string, string>();

                        var customValueChoiceMap = integerField.CustomValueChoiceMap;

                        foreach (var keyValueItem in customValueChoiceMap)
                        {
                            string tempStr = PacResourceFactory.Instance().GetStringByResourceID(keyValueItem.Value,null);
                            queryCondition.ValueChoiceMap.Add(keyValueItem.Key.ToString(CultureInfo.CurrentCulture), tempStr);
                        }

                        var valueChoice = queryCondition.ValueChoiceMap.Values.ToList();
                        valueChoice.Sort();
                        queryCondition.AvailableValues = new ObservableCollection<String>(valueChoice);

                        queryCondition.ValueEditType = ValueEditType.None;
                    }
                    else
                    {
                        queryCondition.ValueEditType = ValueEditType.None;
                    }

                    queryCondition.ValueEditType = ValueEditType.None;
                    queryCondition.FieldDataType = DBFieldType.Int32;
                }
                else if (bindingField.Node is IListField)
                {
                    // List fields allow only equality and inequality, matching the fixed set of
                    // keys that the parse step accepts for them.
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.NotEqualsTo
                    };

                    IListField listNode = bindingField.Node as IListField;
                    // AllChoices is tested twice; when it is null, ValueChoiceMap and
                    // AvailableValues stay null from the reset above, yet the edit type still
                    // becomes Choice.
                    IEnumerable<string> allChoices = listNode.AllChoices != null ? listNode.AllChoices.Select(item => item.Name) : null;
                    if (listNode.AllChoices != null)
                    {
                        queryCondition.ValueChoiceMap = new Dictionary<string, string>();
                        foreach (string choiceItem in allChoices)
                        {
                            string tempStr = PacResourceFactory.Instance().GetStringByResourceID(choiceItem,null);
                            // Choice names serve both as stored keys and as resource IDs for their
                            // display text; a repeated name would make Dictionary.Add throw
                            // ArgumentException.
                            queryCondition.ValueChoiceMap.Add(choiceItem, tempStr);
                        }

                        var valueChoice = queryCondition.ValueChoiceMap.Values.ToList();
                        valueChoice.Sort();
                        queryCondition.AvailableValues = new ObservableCollection<String>(valueChoice);
                    }


                    queryCondition.ValueEditType = ValueEditType.Choice;
                    queryCondition.FieldDataType = DBFieldType.String;
                }
                else if (bindingField.Node is IRefField)
                {
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.NotEqualsTo
                    };

                    IRefField refNode = bindingField.Node as IRefField;
                    queryCondition.ValueChoiceMap = new Dictionary<string, string>();

                    // Without PrependKeys the map stays empty and AvailableValues stays null from
                    // the reset above.
                    if (refNode != null && refNode.PrependKeys != null)
                    {
                        queryCondition.ValueChoiceMap = new Dictionary<string, string>();

                        foreach (string choiceItem in refNode.PrependKeys)
                        {
                            string tempStr = PacResourceFactory.Instance().GetStringByResourceID(choiceItem, null);
                            queryCondition.ValueChoiceMap.Add(choiceItem, tempStr);
                        }

                        var valueChoice = queryCondition.ValueChoiceMap.Values.ToList();
                        valueChoice.Sort();
                        // The Show Sets entry is added by the collection initializer after the
                        // copy of the sorted texts, so it always comes last; SetAndValidateDBValue
                        // returns early when this entry is the chosen value.
                        queryCondition.AvailableValues = new ObservableCollection<String>(valueChoice) { Resources.RMC_Action_Show_Sets };
                    }

                    queryCondition.ValueEditType = ValueEditType.Choice;
                    queryCondition.FieldDataType = DBFieldType.String;
                }
                else if (bindingField is MultiSelectionList_ListField)
                {
                    // Here the whole field object, not its Node, identifies a multi-selection
                    // list; its AvailableItems provide both keys and resource IDs, just as list
                    // choices do.
                    MultiSelectionList_ListField listNode = bindingField as MultiSelectionList_ListField;
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.NotEqualsTo
                    };

                    queryCondition.ValueChoiceMap = new Dictionary<string, string>();
                    foreach (string choiceItem in listNode.AvailableItems)
                    {
                        string tempStr = PacResourceFactory.Instance().GetStringByResourceID(choiceItem, null);
                        queryCondition.ValueChoiceMap.Add(choiceItem, tempStr);
                    }

                    var valueChoice = queryCondition.ValueChoiceMap.Values.ToList();
                    valueChoice.Sort();
                    queryCondition.AvailableValues = new ObservableCollection<String>(valueChoice);

                    queryCondition.ValueEditType = ValueEditType.Choice;
                    queryCondition.FieldDataType = DBFieldType.String;
                }
                else if (bindingField is MultiSelectionList_MasterRefField || bindingField is MultiSelectionList_SingleRefField)
                {
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.EqualsTo,
                        Operator.NotEqualsTo
                    };

                    // Master and single reference multi-selection fields offer no enumerated keys:
                    // the map is empty and the only suggestion is the Show Sets entry.
                    queryCondition.ValueChoiceMap = new Dictionary<string, string>();

                    queryCondition.ValueEditType = ValueEditType.Choice;
                    queryCondition.AvailableValues = new ObservableCollection<String>() { Resources.RMC_Action_Show_Sets };
                    queryCondition.FieldDataType = DBFieldType.String;
                }
                else if (bindingField.Node is IStrField)
                {
                    // String nodes get every operator, like string view columns, and build no
                    // choice list.
                    queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                    {
                        Operator.Contains,
                              Operator.EqualsTo,
                              Operator.GreaterThan,
                              Operator.GreaterThanAndOrEqual,
                              Operator.LessThan,
                              Operator.LessThanAndOrEqual,
                              Operator.IsNull,
                              Operator.NotEqualsTo
                    };

                    queryCondition.ValueEditType = ValueEditType.None;
                    queryCondition.FieldDataType = DBFieldType.String;
                    // LastModifiedDate is the set-level counterpart of ModifiedDate above and gets
                    // the same date operators and DateTime type.
                    if (queryCondition.FieldBindingName == "LastModifiedDate")
                    {
                        queryCondition.FieldDataType = DBFieldType.DateTime;
                        queryCondition.AvailableOperators = new ObservableCollection<Operator>()
                        {
                            Operator.EqualsTo,
                            Operator.GreaterThan,
                            Operator.GreaterThanAndOrEqual,
                            Operator.LessThan,
                            Operator.LessThanAndOrEqual,
                            Operator.NotEqualsTo
                        };
                    }
                    
                }
            }
        }

        /// <summary>
        /// Get binding field.
        /// </summary>
        /// <param name="queryCondition">Specify query condition.</param>
        /// <returns>Bind foeld.</returns>
        public static FieldBase GetBindingField(this QueryCondition queryCondition)
        {
            // Resolves the field named FieldBindingName in the set named SetTypeBinding. Empty
            // names return null before either cache on the condition is read or written.
            string setTypeBinding = queryCondition.SetTypeBinding;
            string fieldBinding = queryCondition.FieldBindingName;

            if (string.IsNullOrEmpty(setTypeBinding) || string.IsNullOrEmpty(fieldBinding))
            {
                return null;
            }

            FieldBase findField = null;

            // A cached field short-circuits the lookup; SetFieldListByQueryType sets FieldBinding
            // to null to force a fresh search for each candidate field. A null result is stored as
            // null, so the search simply runs again on the next call.
            if (queryCondition.FieldBinding == null)
            {
                Set setBase = null;

                if (queryCondition.SetBinding == null)
                {
                    // The Set is built from the record named after the set type in the cached
                    // document and stored in SetBinding even when null; a null set then raises
                    // RM_ConfigSetCreationFailed below and is rebuilt on the next call.
                    IBLDocument doc = DataMiningDataCache.GetInstance().GetDoc(setTypeBinding);
                    if (doc != null)
                    {
                        IRecord record = RMCBLLFactory.Get_EditorOperations_SingleInstance().FindRecordBySetName(doc, setTypeBinding);
                        setBase = ConfigModelBuilder.BuildSet(record);
                    }

                    queryCondition.SetBinding = setBase as Set;
                }
                else
                {
                    setBase = queryCondition.SetBinding;
                }

                Set set = setBase as Set;
                if (set == null)
                {
                    // Reached whenever no Set was obtained above; the exception propagates to
                    // every caller, including the field-list builder.
                    throw new LegacyCommonException(CommonErrorCode.RM_ConfigSetCreationFailed, "set");
                }

                FieldCollection fieldDictionay = set.Fields;
                findField = fieldDictionay[fieldBinding];

                // get Host Field from target sube
                if (findField == null && ForceLoadSetMap.GetInstance().IsHostSetType(setTypeBinding, true))
                {
                    ForceLoadSetTypeInfo rootSetTypeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfo(setTypeBinding);
                    string targetSetType = rootSetTypeInfo.TargtSetType;
                    IBLDocument doc = DataMiningDataCache.GetInstance().GetDoc(targetSetType);
                    if (doc != null)
                    {
                        IRecord record = RMCBLLFactory.Get_EditorOperations_SingleInstance().FindRecordBySetName(doc, targetSetType);
                        setBase = ConfigModelBuilder.BuildSet(record);
                    }

                    if (setBase != null)
                    {
                        set = setBase as Set;
                        findField = set.Fields[fieldBinding];
                    }
                }

                queryCondition.FieldBinding = findField;
            }
            else
            {
                findField = queryCondition.FieldBinding;
            }

            return findField;
        }


        /// <summary>
        /// Get binding field.
        /// </summary>
        /// <param name="setTypeBinding">Specify set type.</param>
        /// <param name="fieldBinding">Specify field name.</param>
        /// <param name="doc">Specify document.</param>
        /// <returns>Bind foeld.</returns>
        public static FieldBase GetBindingField(string setTypeBinding, string fieldBinding, IBLDocument doc)
        {
            // Uncached form for an explicit document: it has no empty-name checks and stores
            // nothing on any condition.
            FieldBase findField = null;
            IRecord record = RMCBLLFactory.Get_EditorOperations_SingleInstance().FindRecordBySetName(doc, setTypeBinding);
            Set set = ConfigModelBuilder.BuildSet(record);

            FieldCollection fieldDictionay = set.Fields;
            findField = fieldDictionay[fieldBinding];

           return findField;
        }

        public static void InitialSetTypeListByQueryType(QueryCondition node, DataMiningQueryType queryType)
        {
            // initial setList
            var setTypeBindingUIList = DataMiningDataCache.GetInstance().GetDataMiningSetTypes(queryType);
            node.SetTypeBindingUIDictionary = setTypeBindingUIList;
            var setTypeUIList = setTypeBindingUIList.Values.ToList();
            setTypeUIList.Sort();
            node.SetTypeUIList = new ObservableCollection<string>(setTypeUIList);
        }


        /// <summary>
        /// This mehtod is check wether the setType is supported by BLL
        /// </summary>
        /// <param name="setType">targetSetType</param>
        /// <returns></returns>
        private static bool IsSetTypeSupportedByBLL(string setType)
        {
            // A set type counts as supported only when the cache has a document for it under
            // ConfigEditorUtility.CurPacType and that document holds a record named after the set
            // type.
            IBLDocument doc = DataMiningDataCache.GetInstance().GetDoc(setType, ConfigEditorUtility.CurPacType);
            if (doc != null)
            {
                IRecord record = RMCBLLFactory.Get_EditorOperations_SingleInstance().FindRecordBySetName(doc, setType);
                if (record != null)
                {
                    return true;
                }
            }

            return false;
        }
        

        /// <summary>
        /// get set type list for Query Radio
        /// </summary>
        public static Dictionary<string, string> GetSetTypeListForQueryRadioAndConfig()
        {
            // Builds a map from set type to display label for radio and configuration queries;
            // types the business layer does not support are skipped, and embedded types get their
            // parent chain appended in parentheses.
            Dictionary<string, string> rmcSetTypeList = RfGuiPathHandler.GetSetTypeList();
            Dictionary<string, string> dicResult = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> item in rmcSetTypeList)
            {
                try
                {
                    if (!IsSetTypeSupportedByBLL(item.Key))
                    {
                        continue;
                    }

                    string topSetType = item.Key;
                    string setType = item.Key;
                    // Top-level types keep their plain display name from the GUI path list; only
                    // embedded types are decorated.
                    bool isEmbeddedSet = ConfigEditorUtility.IsBLEmbeddedRecord(topSetType);

                    // The parent chain is walked upward while each parent is itself embedded.
                    // Example: type C embedded in B, B embedded in top-level A: the first pass
                    // yields "/B", the second prepends "/A" to give "/A/B", the leading slash is
                    // removed and the label becomes C's label followed by " (A/B)".
                    if (isEmbeddedSet)
                    {
                        string explanString = string.Empty;
                        StringBuilder explanSB = new StringBuilder(explanString);
                        while (isEmbeddedSet)
                        {
                            string parentSetType = ConfigEditorUtility.GetParentSetTypeName(setType);
                            string parentSetTypeResourceIDTemp = string.Empty;
                            // A parent's label comes from this same set type list when present,
                            // else from the resource string for its host set type when it is a
                            // force-load target, else the raw type name.
                            if (rmcSetTypeList.ContainsKey(parentSetType))
                            {
                                parentSetTypeResourceIDTemp = rmcSetTypeList[parentSetType];
                            }
                            else if (ForceLoadSetMap.GetInstance().IsTargetSetType(parentSetType))
                            {
                                ForceLoadSetTypeInfo hostSetTypeInfo = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(parentSetType);
                                string hostSetType = hostSetTypeInfo.HostSetType;
                                parentSetTypeResourceIDTemp = PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + hostSetType, null);
                            }
                            else
                            {
                                parentSetTypeResourceIDTemp = parentSetType;
                            }

                            // Inserting the slash at 0 and the name at 1 prepends "/name", so the
                            // outermost parent ends up first.
                            explanSB.Insert(0, "/");
                            explanSB.Insert(1, parentSetTypeResourceIDTemp);

                            // The entry for the starting set type is overwritten on each pass, so
                            // after the walk it maps to the outermost parent reached, A in the
                            // example. Remove followed by Add gives the same result as an indexer
                            // assignment.
                            if (DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.ContainsKey(topSetType) == false)
                            {
                                DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.Add(topSetType, parentSetType);
                            }
                            else
                            {
                                DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.Remove(topSetType);
                                DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.Add(topSetType, parentSetType);
                            }

                            // The walk advances one level per pass and stops after the first
                            // parent that is not embedded; that top parent is still part of the
                            // label.
                            isEmbeddedSet = ConfigEditorUtility.IsBLEmbeddedRecord(parentSetType);
                            setType = parentSetType;
                        }

                        explanSB = explanSB.Remove(0, 1);

                        var setTypeExplained = item.Value + " (" + explanSB.ToString() + ")";
                        dicResult.Add(item.Key, setTypeExplained);
                    }
                    else
                    {
                        dicResult.Add(item.Key, item.Value);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from any step is logged with the set type and that type is left
                    // out of the result, while cache entries already written for it remain.
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "GetSetTypeListForQueryRadioAndConfig", item.Key);
                }
            }

            return dicResult;
        }

        /// <summary>
        /// get set type list for Query Set
        /// </summary>
        public static Dictionary<string, string> GetSetTypeListForQuerySet()
        {
            // Same labeling as GetSetTypeListForQueryRadioAndConfig, restricted to shareable sets:
            // an embedded type is kept only if its top set type is shareable, a top-level type
            // only if it is shareable itself. Parent labels fall back to the raw type name,
            // without the force-load host lookup.
            Dictionary<string, string> rmcSetTypeList = RfGuiPathHandler.GetSetTypeList();
            Dictionary<string, string> dicResult = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> item in rmcSetTypeList)
            {
                try
                {
                    if (!IsSetTypeSupportedByBLL(item.Key))
                    {
                        continue;
                    }

                    string topSetType = item.Key;
                    string setType = item.Key;
                    bool isEmbeddedSet = ConfigEditorUtility.IsBLEmbeddedRecord(topSetType);
                    if (isEmbeddedSet)
                    {
                        string rootTopSetType = ConfigEditorUtility.GetTopSetTypeName(setType);
                        // Shareability of an embedded type is decided by its topmost set type, not
                        // by the embedded type itself.
                        if (ConfigEditorUtility.IsShareableSet(rootTopSetType))
                        {
                            string explanString = string.Empty;
                            StringBuilder explanSB = new StringBuilder(explanString);
                            while (isEmbeddedSet)
                            {
                                string parentSetType = ConfigEditorUtility.GetParentSetTypeName(setType);
                                string parentSetTypeResourceIDTemp = string.Empty;
                                if (rmcSetTypeList.ContainsKey(parentSetType))
                                {
                                    parentSetTypeResourceIDTemp = rmcSetTypeList[parentSetType];
                                }
                                else
                                {
                                    parentSetTypeResourceIDTemp = parentSetType;
                                }

                                explanSB.Insert(0, "/");
                                explanSB.Insert(1, parentSetTypeResourceIDTemp);

                                if (DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.ContainsKey(topSetType) == false)
                                {
                                    DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.Add(topSetType, parentSetType);
                                }
                                else
                                {
                                    DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.Remove(topSetType);
                                    DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.Add(topSetType, parentSetType);
                                }

                                isEmbeddedSet = ConfigEditorUtility.IsBLEmbeddedRecord(parentSetType);
                                setType = parentSetType;
                            }

                            explanSB = explanSB.Remove(0, 1);

                            var setTypeExplained = item.Value + " (" + explanSB.ToString() + ")";
                            dicResult.Add(item.Key, setTypeExplained);
                        }
                    }
                    else
                    {
                        if (ConfigEditorUtility.IsShareableSet(item.Key))
                        {
                            dicResult.Add(item.Key, item.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "GetSetTypeListForQuerySet", item.Key);
                }
            }

            return dicResult;
        }


        /// <summary>
        /// Set field list when trig the field
        /// </summary>
        /// <param name="seletcedNodeToUpdate">selected node</param>
        public static void SetFieldList(this QueryCondition seletcedNodeToUpdate)
        {
            // Field lists are cached per set type in DataMiningDataCache. A hit copies the cached
            // list onto the node, so later edits to the node's list leave the cache alone; a miss
            // builds the list and caches the node's own list instance. The key is the set type
            // only, so the list built for the first query type that asks is reused for any other.
            if (DataMiningDataCache.GetInstance().DataMiningSetTypeAndContainFields.ContainsKey(seletcedNodeToUpdate.SetTypeBinding))
            {
                var fields = DataMiningDataCache.GetInstance().DataMiningSetTypeAndContainFields[seletcedNodeToUpdate.SetTypeBinding];
                seletcedNodeToUpdate.UIFieldInfoList = new List<UIFieldInfo>(fields);
                // Labels are sorted for display, while UIFieldInfoList keeps the cached order.
                var fieldList = seletcedNodeToUpdate.UIFieldInfoList.Select(item => item.UiLable).ToList();
                fieldList.Sort();
                seletcedNodeToUpdate.FieldUINamesOfSet = new ObservableCollection<string>(fieldList);
            }
            else
            {
                SetFieldListByQueryType(seletcedNodeToUpdate.QueryType, seletcedNodeToUpdate);
                // The key cannot already exist, since ContainsKey just returned false and
                // SetFieldListByQueryType leaves SetTypeBinding unchanged.
                DataMiningDataCache.GetInstance().DataMiningSetTypeAndContainFields.Add(seletcedNodeToUpdate.SetTypeBinding, seletcedNodeToUpdate.UIFieldInfoList);
            }
        }


        /// <summary>
        /// Set field list when trig the field
        /// This function should not remove
        /// please do not this this function directly, for not change the result maintained by QueryTypeAndContainFields
        /// If you are sure the queryType has been set, then use the SetFieldList(QueryCondition seletcedNodeToUpdate) is fine
        /// </summary>
        /// <param name="queryType">query type</param>
        /// <param name="seletcedNodeToUpdate">selected node</param>
        public static void SetFieldListByQueryType(DataMiningQueryType queryType, QueryCondition seletcedNodeToUpdate)
        {
            // The list is replaced, never appended to, so any earlier fields on the node are
            // dropped.
            seletcedNodeToUpdate.UIFieldInfoList = new List<UIFieldInfo>();

            // in following view column querytypes, the fieldlist is preset, no need futher handling here
            if (queryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "RadioColumns")
            {
                // The three preset view lists are the shared Global instances assigned directly,
                // and SetFieldList then caches those same instances.
                seletcedNodeToUpdate.UIFieldInfoList = CommonBase.Global.RadioColumnInfo;
            }
            else if (queryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "DataProfileColumns")
            {
                seletcedNodeToUpdate.UIFieldInfoList = CommonBase.Global.DataProfileColumnInfo;
            }
            else if (queryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "SystemColumns")
            {
                seletcedNodeToUpdate.UIFieldInfoList = CommonBase.Global.AstroSystemColumnInfo;
            }
            else if (queryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "ConfigurationColumns")
            {
                // ConfigurationColumns has the same three string-typed columns for View and Config
                // queries; ModifiedDate is typed string here and becomes a date query in
                // SetAvailableOperatorAndValueForField.
                seletcedNodeToUpdate.UIFieldInfoList = new List<UIFieldInfo>
                {
                    new UIFieldInfo("Name", Resources.RMC_DataMiningConfigName, null,typeof(string)),
                    new UIFieldInfo("ModifiedDate", Resources.RMC_DataMiningConfigModifiedDateTime, null,typeof(string)),
                    new UIFieldInfo("Comment", Resources.RMC_DataMiningConfigComments, null,typeof(string))
                };
            }
            else if (queryType == DataMiningQueryType.Config && seletcedNodeToUpdate.SetTypeBinding == "ConfigurationColumns")
            {
                seletcedNodeToUpdate.UIFieldInfoList = new List<UIFieldInfo>
                {
                    new UIFieldInfo("Name", Resources.RMC_DataMiningConfigName, null,typeof(string)),
                    new UIFieldInfo("ModifiedDate", Resources.RMC_DataMiningConfigModifiedDateTime, null,typeof(string)),
                    new UIFieldInfo("Comment", Resources.RMC_DataMiningConfigComments, null,typeof(string))
                };
            }
            else
            {
                // view not exist, make a convert
                List<GuiFieldInfo> filterdFieldList = new List<GuiFieldInfo>();
                // Other set types take their fields from the GUI path description, keeping only
                // fields that resolve to a data field with a node that is neither virtual nor
                // radio-specific.
                List<GuiFieldInfo> fieldList = RfGuiPathHandler.GetFieldList(seletcedNodeToUpdate.SetTypeBinding).ToList();
                foreach (GuiFieldInfo fieldInfoItem in fieldList)
                {
                    // Buttons, welcome image editors, password editors and label editors are
                    // skipped by control type before any field lookup.
                    if (fieldInfoItem.ControlType.Equals("RMButton")
                        || fieldInfoItem.ControlType.Equals("RMWelcomeImageEditor")
                    || fieldInfoItem.ControlType.Equals("RMPasswordFieldEditor") || fieldInfoItem.ControlType.Equals("RMLabelFieldEditor"))
                    {
                        continue;
                    }

                    // The node is used as scratch space: FieldBinding is cleared so
                    // GetBindingField searches anew, and FieldBindingName is overwritten, so after
                    // the loop it holds the name of the last field examined. GetBindingField also
                    // caches the set in SetBinding and throws when the set cannot be built, which
                    // ends the whole list build.
                    seletcedNodeToUpdate.FieldBinding = null;
                    seletcedNodeToUpdate.FieldBindingName = fieldInfoItem.FieldName;
                    DataMiningUtility.GetBindingField(seletcedNodeToUpdate);
                    // Fields that do not resolve, resolve to a NullField, or have no node are
                    // dropped.
                    if (seletcedNodeToUpdate.FieldBinding == null || seletcedNodeToUpdate.FieldBinding is NullField || seletcedNodeToUpdate.FieldBinding.Node == null)
                    {
                        continue;
                    }

                    if (seletcedNodeToUpdate.FieldBinding.Node != null &&
                        (seletcedNodeToUpdate.FieldBinding.Node.IsVirtual || seletcedNodeToUpdate.FieldBinding.Node.IsRadioSpecific))
                    {
                        continue;
                    }

                    // Filter out fields containing set collection also, ecause we can not make data min for set collection now
                    if (seletcedNodeToUpdate.FieldBinding.IsCps2Only || seletcedNodeToUpdate.FieldBinding.GetType() == typeof(CollectionField))
                    {
                        continue;
                    }

                    filterdFieldList.Add(fieldInfoItem);
                } 

                foreach (GuiFieldInfo fieldInfoItem in filterdFieldList)
                {
                    // The cast to IValueConverter selects the constructor overload taking a
                    // converter, since a bare null could also match the Type parameter used by the
                    // preset lists above.
                    seletcedNodeToUpdate.UIFieldInfoList.Add(new UIFieldInfo(fieldInfoItem.FieldName, fieldInfoItem.UniqueUiName, fieldInfoItem.NumberScale, (IValueConverter)null));
                }
            }

            // Sorting the labels leaves UIFieldInfoList in its filtered order, so positions in
            // FieldUINamesOfSet do not match positions in UIFieldInfoList.
            List<string> fieldUiList = seletcedNodeToUpdate.UIFieldInfoList.Select(item => item.UiLable).ToList();
            fieldUiList.Sort();
            seletcedNodeToUpdate.FieldUINamesOfSet = new ObservableCollection<string>(fieldUiList);

            // do not use this field, because it may modified by alter configuration
            seletcedNodeToUpdate.FieldBinding = null;
        }

        /// <summary>
        /// Set valuDB and Check wether the valueDB is valid. If it is not valid, the valueError show the error message get from the Method which check the valid value
        /// </summary>
        /// <param name="seletcedNodeToUpdate">node need to do the modified</param>
        public static void SetAndValidateDBValue(this QueryCondition seletcedNodeToUpdate)
        {
            // The Show Sets entry added to reference field choices is not a value, so ValueDB and
            // ValueError are left as they are.
            if (seletcedNodeToUpdate.ValueUI == Resources.RMC_Action_Show_Sets)
            {
                return;
            }

            string errorStr;
            // ValueDB is written only when parsing reports no error; on failure the previous
            // ValueDB stays and the parse method has already put the message in ValueError.
            string valueDB = ParseUIValueToDBValueAndSetFieldLocationByValue(seletcedNodeToUpdate, out errorStr);

            // When the set value,if the value is not valid, move on MVC has been done, so it may be unsafe to modify seletcedNodeToUpdate here
            // the best way is put ValueDB as bindign value, but in order to sync up with other part, do it later
            if (string.IsNullOrEmpty(errorStr))
            {
                seletcedNodeToUpdate.ValueDB = valueDB;
            }
        }


        /// <summary>
        /// This method is used to Set ValueDB based on input ValueDB.
        /// It also return the error message if invliad is input. For example, for Hex field, if only digits is input on UI as value, the error message is 
        /// 'Not a valid hexadecimal number'.
        /// </summary>
        /// <param name="seletcedNodeToUpdate">the node need to be set</param>
        /// <param name="errorStr">if input value is invalid, put ErrorMessage into it, else NULL return</param>
        /// <returns>if the OK, DbValue will be returned, else NULL is return</returns>
        public static string ParseUIValueToDBValueAndSetFieldLocationByValue(this QueryCondition seletcedNodeToUpdate, out string errorStr)
        {
            // The result starts as the current ValueDB, so branches that do not assign it, such as
            // an unmatched reference choice, return the old value. ToolTip and FieldLocation may
            // be set as side effects along the way.
            string resultDBValue = seletcedNodeToUpdate.ValueDB;
            string valueUI = seletcedNodeToUpdate.ValueUI;
            errorStr = string.Empty;

            if (DataMiningUtility.IsSetTypeViewColumn(seletcedNodeToUpdate) &&
                !string.IsNullOrEmpty(seletcedNodeToUpdate.FieldBindingName))
            {
                // As in SetAvailableOperatorAndValueForField, First throws when UIFieldInfoList
                // lacks the field.
                UIFieldInfo UIField = seletcedNodeToUpdate.UIFieldInfoList.First(item => item.FieldName == seletcedNodeToUpdate.FieldBindingName);
                if (UIField.FieldType == typeof(string))
                {
                    // An empty value is accepted only with EqualsTo or NotEqualsTo; with any other
                    // operator it is an error. An accepted empty value passes through unchanged,
                    // or for ModifiedDate goes to ParseDateTime and fails there.
                    if (string.IsNullOrEmpty(valueUI) &&
                        seletcedNodeToUpdate.Operator != Operator.EqualsTo &&
                        seletcedNodeToUpdate.Operator != Operator.NotEqualsTo)
                    {
                        errorStr = Resources.RMC_OperatorErrorForEmptyString;
                    }
                    else
                    {
                        // if query DataTime field, let Resource know this value
                        if (seletcedNodeToUpdate.FieldBindingName == "ModifiedDate")
                        {
                            // The tooltip shows the expected date format whenever this column's
                            // text is read.
                            seletcedNodeToUpdate.ToolTip = Resources.RMC_DataMiningToolTip_DateTimeFormat;
                            resultDBValue = ParseDateTime(valueUI, out errorStr);
                        }
                        else
                        {
                            resultDBValue = valueUI;
                        }
                    }
                }
                else if (UIField.FieldType == typeof(Boolean?) ||
                         UIField.FieldType == typeof(Boolean))
                {
                    // The text must be one of the display texts; its key, True or False, becomes
                    // the stored value. If several entries share a display text, the key of the
                    // first in enumeration order is taken.
                    if (seletcedNodeToUpdate.ValueChoiceMap.Values.ToList().Contains(valueUI))
                    {
                        KeyValuePair<string, string> valueItem = seletcedNodeToUpdate.ValueChoiceMap.First(item => item.Value == valueUI);
                        resultDBValue = valueItem.Key;
                    }
                    else
                    {
                        errorStr = Resources.RMC_ValueShouldBeItem;
                    }
                }
                else if (UIField.FieldType == typeof(int?) ||
                         UIField.FieldType == typeof(int))
                {
                    // Integer view columns have no number-base handling and are read as plain
                    // decimal integers.
                    resultDBValue = ParseInteger(valueUI, out errorStr);
                }
            }
            else if (!string.IsNullOrEmpty(seletcedNodeToUpdate.SetTypeBinding) &&
                !string.IsNullOrEmpty(seletcedNodeToUpdate.FieldBindingName))
            {
                FieldBase bindingField = DataMiningUtility.GetBindingField(seletcedNodeToUpdate);

                if (bindingField == null)
                {
                    // Unlike SetAvailableOperatorAndValueForField, an unresolved field is an
                    // exception here rather than a fallback.
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException("Can not get field in doc");
                }

                if (bindingField.Node is IDecimalField ||
                    bindingField.Node is IIntegerField)
                {
                    // FieldBindingNumberScale holds editor keywords that choose how the text is
                    // read: exact single keywords are tested first, then combinations found by
                    // Contains; an empty value falls back to plain decimal or integer parsing by
                    // node type.
                    string fieldNumScaleString = seletcedNodeToUpdate.FieldBindingNumberScale;

                    // Reading the node through INumericField lets decimal and integer fields share
                    // the custom range handling.
                    INumericField setting = bindingField.Node as INumericField;
                    // For a custom range, a matching display text is first swapped for its key.
                    // The parse below then runs on that key as a plain number.
                    if (setting.IsCustomRange)
                    {
                        bool ifContain = seletcedNodeToUpdate.ValueChoiceMap.ContainsValue(valueUI);
                        if (ifContain)
                        {
                            KeyValuePair<string, string> valueItem = seletcedNodeToUpdate.ValueChoiceMap.First(item => item.Value == valueUI);
                            resultDBValue = valueItem.Key;
                            valueUI = valueItem.Key;
                            // Clearing the scale forces the plain parse below, so a key is never
                            // read as hex or octal. Example: a map entry with key 5 and text Low
                            // turns a chosen Low into 5, which ParseInteger returns as 5; a text
                            // not in the map is parsed as typed.
                            fieldNumScaleString = null;
                        }
                    }

                    if (!string.IsNullOrEmpty(fieldNumScaleString))
                    {
                        // A scale of exactly ShowDecimalEditor is read as decimal or integer by
                        // node type; the exact ShowHexEditor and ShowOctEditor cases set a tooltip
                        // and read base 16 or base 8.
                        if (fieldNumScaleString == "ShowDecimalEditor")
                        {
                            if (bindingField.Node is IDecimalField)
                            {
                                resultDBValue = ParseDecimal(valueUI, out errorStr);
                            }
                            else
                            {
                                resultDBValue = ParseInteger(valueUI, out errorStr);
                            }
                        }
                        else if (fieldNumScaleString == "ShowHexEditor")
                        {
                            seletcedNodeToUpdate.ToolTip = Resources.RMC_DataMiningToolTip_ValuetHexadecimalNumber;
                            resultDBValue = ParseHex(valueUI, out errorStr);
                        }
                        else if (fieldNumScaleString == "ShowOctEditor")
                        {
                            seletcedNodeToUpdate.ToolTip = Resources.RMC_DataMiningToolTip_ValuetOctdecimalNumber;
                            resultDBValue = ParseOct(valueUI, out errorStr);
                        }
                        else if (fieldNumScaleString.Contains("ShowHexEditor") && fieldNumScaleString.Contains("ShowDecimalEditor"))
                        {
                            seletcedNodeToUpdate.ToolTip = Resources.RMC_DataMiningToolTip_ValuetHexadecimalOrDecimalNumber;
                            // Combined hex and decimal: text with a 0x or 0X prefix is read as
                            // hex, so 0x1F gives 31, and anything else is read as a decimal
                            // integer.
                            if (valueUI != null && (valueUI.StartsWith("0X", StringComparison.CurrentCulture) || valueUI.StartsWith("0x", StringComparison.CurrentCulture)))
                            {
                                resultDBValue = ParseHex(valueUI, out errorStr);
                            }
                            else
                            {
                                resultDBValue = ParseInteger(valueUI, out errorStr);
                            }
                        }
                        else if (fieldNumScaleString.Contains("ShowOctEditor") && fieldNumScaleString.Contains("ShowDecimalEditor"))
                        {
                            seletcedNodeToUpdate.ToolTip = Resources.RMC_DataMiningToolTip_ValueOctdecimalOrDecimalNumber;
                            // Combined octal and decimal: a leading 0 on text longer than one
                            // character means octal, so 017 gives 15, while 0 alone and 17 are
                            // read as decimal integers.
                            if (valueUI!=null && valueUI.StartsWith("0", StringComparison.CurrentCulture) && valueUI.Length>1)
                            {
                                resultDBValue = ParseOct(valueUI, out errorStr);
                            }
                            else
                            {
                                resultDBValue = ParseInteger(valueUI, out errorStr);
                            }                            
                        }
                        else if (bindingField.Node is IDecimalField)
                        {
                            // Any other scale text falls back to the node type to choose the
                            // parser.
                            resultDBValue = ParseDecimal(valueUI, out errorStr);
                        }
                        else
                        {
                            resultDBValue = ParseInteger(valueUI, out errorStr);
                        }
                    }
                    else if (bindingField.Node is IDecimalField)
                    {
                        resultDBValue = ParseDecimal(valueUI, out errorStr);
                    }
                    else
                    {
                        resultDBValue = ParseInteger(valueUI, out errorStr);
                    }
                }
                else if (bindingField.Node is IListField ||
                         bindingField.Node is IBoolField ||
                         bindingField is MultiSelectionList_ListField)
                {
                    // List, boolean and multi-selection list values must match a display text in
                    // ValueChoiceMap, and the matching key is stored. Text outside the map sets
                    // RMC_ValueShouldBeItem and keeps the previous ValueDB as the return value.
                    if (seletcedNodeToUpdate.ValueChoiceMap.Values.ToList().Contains(valueUI))
                    {
                        KeyValuePair<string, string> valueItem = seletcedNodeToUpdate.ValueChoiceMap.First(item => item.Value == valueUI);
                        resultDBValue = valueItem.Key;
                    }
                    else
                    {
                        errorStr = Resources.RMC_ValueShouldBeItem;
                    }
                }
                else if (bindingField.Node is IRefField || 
                         bindingField is MultiSelectionList_MasterRefField ||
                         bindingField is MultiSelectionList_SingleRefField)
                {
                    // Reference values are mapped back to their key the same way, and the key also
                    // decides the location: a key among the node's PrependKeys means
                    // EnumeratedRefRootField, any other match means RefNode. Text outside the map
                    // changes neither location nor result.
                    if (seletcedNodeToUpdate.ValueChoiceMap.Values.ToList().Contains(valueUI))
                    {
                        KeyValuePair<string, string> valueItem = seletcedNodeToUpdate.ValueChoiceMap.First(item => item.Value == valueUI);
                        resultDBValue = valueItem.Key;
                        IRefField refFieldNode = bindingField.Node as IRefField;
                        if (refFieldNode != null)
                        {
                            if (refFieldNode.PrependKeys != null && refFieldNode.PrependKeys.Contains(resultDBValue))
                            {
                                seletcedNodeToUpdate.FieldLocation = FieldLocation.EnumeratedRefRootField;
                            }
                            else
                            {
                                seletcedNodeToUpdate.FieldLocation = FieldLocation.RefNode;
                            }
                        }
                        else
                        {
                            seletcedNodeToUpdate.FieldLocation = FieldLocation.RefNode;
                        }
                    }

                    // An empty text clears the result and is always an error; a non-empty text not
                    // in the map is an error only when the previous ValueDB is also empty.
                    if (string.IsNullOrEmpty(valueUI))
                    {
                        resultDBValue = null;
                    }

                    if (string.IsNullOrEmpty(valueUI) || string.IsNullOrEmpty(resultDBValue))
                    {
                        errorStr = Resources.RMC_RFValueShouldNotBeNull;
                    }
                }
                else if (bindingField.Node is IStrField)
                {
                    // String fields follow the same empty-value rule as string view columns, with
                    // LastModifiedDate read as a date.
                    if (string.IsNullOrEmpty(valueUI) &&
                        seletcedNodeToUpdate.Operator != Operator.EqualsTo &&
                        seletcedNodeToUpdate.Operator != Operator.NotEqualsTo)
                    {
                        errorStr = Resources.RMC_OperatorErrorForEmptyString;
                    }
                    else
                    {
                        // if query DataTime field, let Resource know this value
                        if (seletcedNodeToUpdate.FieldBindingName == "LastModifiedDate")
                        {
                            seletcedNodeToUpdate.ToolTip = Resources.RMC_DataMiningToolTip_DateTimeFormat;
                            resultDBValue = ParseDateTime(valueUI, out errorStr);
                        }
                        else
                        {
                            resultDBValue = valueUI;
                        }
                    }
                }

                // For MVO-dynamic fields this replaces any location set above: a result found
                // among the node's possible MVO default values means FeatureSetMVO, otherwise
                // SetCollection.
                if (bindingField.IsMVODynamic)
                {
                    if ((bindingField.Node as IField).PossibleMVODefaultValueList.Contains(resultDBValue))
                    {
                        seletcedNodeToUpdate.FieldLocation = FieldLocation.FeatureSetMVO;
                    }
                    else
                    {
                        seletcedNodeToUpdate.FieldLocation = FieldLocation.SetCollection;
                    }
                }
            }

            if (!string.IsNullOrEmpty(errorStr))
            {
                // An empty error leaves ValueError untouched, so this method never clears a
                // message from an earlier failed parse.
                seletcedNodeToUpdate.ValueError = errorStr;
            }

            return resultDBValue;
        }

        /// <summary>
        /// Validate query
        /// </summary>
        /// <param name="seletcedNodeToUpdate">which to validate</param>
        /// <param name="errorMsg">the error meesage we get</param>
        /// <returns>if pass return true</returns>
        public static bool ValidateQuery(QueryCondition seletcedNodeToUpdate, out string errorMsg)
        {
            // Checks stop at the first failure: an invalid value first, then a missing set type or
            // field name; the operator and the value text themselves are not checked here.
            errorMsg = null;
            // first check wether the value is legal
            if (seletcedNodeToUpdate.IsValid == false)
            {
                // Because validity is tested first, this message wins when a query is both invalid
                // and incomplete.
                errorMsg = Resources.RMC_QueryInvalidvalueField;
                return false;
            }

            if (string.IsNullOrEmpty(seletcedNodeToUpdate.SetTypeUI) ||
                string.IsNullOrEmpty(seletcedNodeToUpdate.FieldUIName))
            {
                errorMsg = Resources.RMC_QueryNotComplete;
                return false;
            }


            return true;
        }

        /// <summary>
        /// check wether the selected node belong any of ViewSet
        /// In this case, the row/Column is radioColumn, DataProfile, SystemColumn, ConfigColumn
        /// </summary>
        /// <param name="seletcedNode">seletcedNode</param>
        /// <returns></returns>
        public static bool IsSetTypeViewColumn(this QueryCondition seletcedNode)
        {
            // Only these four binding names count as view columns, whatever the query type, so
            // RadioColumns or ConfigurationColumns under a Config query also take the
            // UIFieldInfo-based paths.
            if (seletcedNode.SetTypeBinding == "RadioColumns" ||
                seletcedNode.SetTypeBinding == "DataProfileColumns" ||
                seletcedNode.SetTypeBinding == "SystemColumns" ||
                seletcedNode.SetTypeBinding == "ConfigurationColumns")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Initial field location when just set setType
        /// </summary>
        /// <param name="seletcedNodeToUpdate">selected node</param>
        public static void InitialFieldLocationBySetType(this QueryCondition seletcedNodeToUpdate)
        {
            // An empty set type leaves FieldLocation untouched. The four view column names map to
            // their view locations only for View queries, ConfigurationColumns also for Config
            // queries, and everything else, including RadioColumns under a non-View query, becomes
            // SetCollection.
            if (!string.IsNullOrEmpty(seletcedNodeToUpdate.SetTypeBinding))
            {
                if (seletcedNodeToUpdate.QueryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "RadioColumns")
                {
                    seletcedNodeToUpdate.FieldLocation = FieldLocation.RadioView;
                }
                else if (seletcedNodeToUpdate.QueryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "SystemColumns")
                {
                    seletcedNodeToUpdate.FieldLocation = FieldLocation.SystemView;
                }
                else if (seletcedNodeToUpdate.QueryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "DataProfileColumns")
                {
                    seletcedNodeToUpdate.FieldLocation = FieldLocation.DataProfileView;
                }
                else if (seletcedNodeToUpdate.QueryType == DataMiningQueryType.View && seletcedNodeToUpdate.SetTypeBinding == "ConfigurationColumns")
                {
                    seletcedNodeToUpdate.FieldLocation = FieldLocation.ConfigColumnView;
                }
                else if (seletcedNodeToUpdate.QueryType == DataMiningQueryType.Config && seletcedNodeToUpdate.SetTypeBinding == "ConfigurationColumns")
                {
                    seletcedNodeToUpdate.FieldLocation = FieldLocation.ConfigColumnView;
                }
                else
                {
                    seletcedNodeToUpdate.FieldLocation = FieldLocation.SetCollection;
                }
            }
        }

        /// <summary>
        /// Initial fieldLocation when query a field
        /// </summary>
        public static void InitialFieldLocationByField(this QueryCondition queryCondition)
        {
            // Starting from the set-type location resets any location chosen by an earlier value
            // parse before the field-specific rules below apply.
            InitialFieldLocationBySetType(queryCondition);

            // the query of set name, modifide date, comment is the same
            if (!string.IsNullOrEmpty(queryCondition.FieldBindingName))
            {
                if (!IsSetTypeViewColumn(queryCondition))
                {
                    // SetName, LastModifiedDate and Comments of ordinary sets are located as set
                    // parameters rather than in the set collection; LastModifiedDate is also
                    // marked as a date.
                    if (queryCondition.FieldBindingName == "SetName" 
                        || queryCondition.FieldBindingName == "LastModifiedDate"
                        || queryCondition.FieldBindingName == "Comments")
                    {
                        queryCondition.FieldLocation = FieldLocation.SetParameter;
                        if (queryCondition.FieldBindingName == "LastModifiedDate")
                        {
                            queryCondition.FieldDataType = DBFieldType.DateTime;
                        }
                    }
                }
                else
                {
                    // Among view columns only ConfigurationColumns has a date column,
                    // ModifiedDate.
                    if (IsSetTypeViewColumn(queryCondition) && queryCondition.SetTypeBinding == "ConfigurationColumns")
                    {
                        if (queryCondition.FieldBindingName == "ModifiedDate")
                        {
                            queryCondition.FieldDataType = DBFieldType.DateTime;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// this function is used for Parse DateTime string into UTC
        /// </summary>
        /// <param name="valueUI">valueUI entered</param>
        /// <param name="errorStr">parse faild message</param>
        /// <returns>result</returns>
        private static string ParseDateTime(string valueUI, out string errorStr)
        {
            errorStr = string.Empty;
            string valueDB = null;

            try
            {
                // The text is read with the invariant culture, allowing white space; a result
                // without a time zone is treated as local time by ToUniversalTime, and the UTC
                // value is written back in the invariant culture's general format. Any failure,
                // including null input, gives the one invalid-date message and a null result.
                var dateTime = DateTime.Parse(valueUI, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
                valueDB = dateTime.ToUniversalTime().ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                errorStr = Resources.RMC_InputValueInvalidDateTime;
            }

            return valueDB;
        }
        /// <summary>
        /// this function is used for parse hex string, valueUI is valueinput by user, errorStr is the string want to return
        /// </summary>
        /// <param name="valueUI">valueUI entered</param>
        /// <param name="errorStr">parse faild message</param>
        /// <returns>result</returns>
        private static string ParseHex(string valueUI, out string errorStr)
        {
            errorStr = string.Empty;
            string valueDB = null;

            try
            {
                // Base 16 through Convert.ToInt32, which accepts an optional 0x or 0X prefix and
                // reads eight-digit values with the top bit set as negative, so 1F gives 31 and
                // FFFFFFFF gives -1. A null input returns 0 instead of failing. The number is
                // written back in decimal.
                valueDB = Convert.ToInt32(valueUI, 16).ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                // Each exception type gets its own message; an exception of any other type leaves
                // errorStr empty while the result stays null.
                if (ex is FormatException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_FormatErrorForHexadecimalNumber, valueUI);
                }
                else if (ex is OverflowException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_OutsideInt32, valueUI);
                }
                else if (ex is ArgumentException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_InvalidBase16, valueUI);
                }
            }

            return valueDB;
        }


        /// <summary>
        /// this function is used for parse oct number, valueUI is valueinput by user, errorStr is the string want to return
        /// </summary>
        /// <param name="valueUI">valueUI entered</param>
        /// <param name="errorStr">parse faild message</param>
        /// <returns>result</returns>
        private static string ParseOct(string valueUI, out string errorStr)
        {
            errorStr = string.Empty;
            string valueDB = null;

            try
            {
                // Base 8 through Convert.ToInt32: 17 gives 15, a digit 8 or 9 raises
                // FormatException, and as with hex a null input yields 0. The result is written
                // back in decimal.
                valueDB = Convert.ToInt32(valueUI, 8).ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                if (ex is FormatException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_FormatErrorForOctdecimalNumber, valueUI);
                }
                else if (ex is OverflowException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_OutsideInt32, valueUI);
                }
                else if (ex is ArgumentException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_InvalidBase8, valueUI);
                }
            }

            return valueDB;
        }


        /// <summary>
        /// this function is used for parse decimal, valueUI is valueinput by user, errorStr is the string want to return
        /// </summary>
        /// <param name="valueUI">valueUI entered</param>
        /// <param name="errorStr">parse faild message</param>
        /// <returns>result</returns>
        private static string ParseDecimal(string valueUI, out string errorStr)
        {
            errorStr = string.Empty;
            string valueDB = null;

            try
            {
                // Parsed with the current thread culture but written with the invariant culture,
                // so in a culture with a decimal comma 1,5 becomes 1.5. Null input raises
                // ArgumentNullException, an ArgumentException, and gets the invalid-decimal
                // message.
                valueDB = Decimal.Parse(valueUI, Thread.CurrentThread.CurrentCulture).ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                if (ex is FormatException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_FormatErrorForDecimal, valueUI);
                }
                else if (ex is OverflowException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_OutsideDecimal, valueUI);
                }
                else if (ex is ArgumentException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_InvalidDecimal, valueUI);
                }
            }

            return valueDB;
        }


        /// <summary>
        /// this method is used for parse integer, valueUI is valueinput by user, errorStr is the string want to return
        /// </summary>
        /// <param name="valueUI">valueUI entered</param>
        /// <param name="errorStr">parse faild message</param>
        /// <returns>result</returns>
        private static string ParseInteger(string valueUI, out string errorStr)
        {
            errorStr = string.Empty;
            string valueDB = null;

            try
            {
                // Parsed and written with the current culture using the default integer style,
                // which allows surrounding white space and a leading sign, so " -42 " gives -42.
                // Values beyond Int32 get the out-of-range message and null input the
                // invalid-integer message.
                valueDB = Int32.Parse(valueUI, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                if (ex is FormatException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_FormatErrorForInteger, valueUI);
                }
                else if (ex is OverflowException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_OutsideInt32, valueUI);
                }
                else if (ex is ArgumentException)
                {
                    errorStr = string.Format(CultureInfo.CurrentCulture, Resources.RMC_InvalidInteger, valueUI);
                }
            }

            return valueDB;
        }
    }
}
