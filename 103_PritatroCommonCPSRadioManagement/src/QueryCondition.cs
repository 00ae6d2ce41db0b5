/*
 * Models one node of a query condition tree for an editing UI. Nodes link upward through
 * ParentNode and downward through ChildNodeList, with NodeListForUI as a separate observable list,
 * and depth and root are found by walking the parent links. The display text chosen for set type
 * and field is mapped back to binding keys through the lookup dictionary and field info list,
 * which must be assigned before the display text for that mapping to happen. Display properties
 * raise a change notice only on a real change, and the value's validation message is reported
 * through the indexer for ValueUI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.ObjectModel;
using System.Collections;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// QueryCondition binding Query
    /// </summary>
    public class QueryCondition : UIModelBase
    {
        /// <summary>
        /// New conditions start as an equality test joined with And; the group clause text is
        /// assigned to the field directly, so it starts empty rather than null and no notice is
        /// raised.
        /// </summary>
        public QueryCondition()
        {
            Operator = Operator.Equal;
            AndOr = AndOR.And;
            groupClauses = string.Empty;
        }

        /// <summary>
        /// Get or set the child node list of query condition tree
        /// </summary>
        public List<QueryCondition> ChildNodeList
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from ChildNodeList; nothing in this class keeps the two lists in step.
        /// </summary>
        private ObservableCollection<QueryCondition> _nodeListForUI;
        /// <summary>
        /// Get or set the UI node list of query condition tree
        /// </summary>
        public ObservableCollection<QueryCondition> NodeListForUI
        {
            get
            {
                return _nodeListForUI;
            }
            set
            {
                if (_nodeListForUI != value)
                {
                    _nodeListForUI = value;
                    RaisePropertyChanged("NodeListForUI");
                }
            }
        }

        /// <summary>
        /// Get or set the parent node of query condition tree
        /// </summary>
        public QueryCondition ParentNode
        {
            get;
            set;
        }

        /// <summary>
        /// Indicate the query condition is a parent node
        /// </summary>
        public bool IsParentNode
        {
            get
            {
                // A null list and an empty list both count as a leaf.
                return ChildNodeList != null && ChildNodeList.Any();
            }
        }

        /// <summary>
        /// Indicate the query condition is a root node
        /// </summary>
        public bool IsRootNode
        {
            get
            {
                // Only the parent link decides this, so a node whose ParentNode is cleared becomes
                // a root.
                return ParentNode == null;
            }
        }

        private string setTypeUI;
        /// <summary>
        /// Get or set the Set Type text which will be shown in UI
        /// </summary>
        public string SetTypeUI
        {
            get
            {
                return setTypeUI;
            }
            set
            {
                if (value != setTypeUI)
                {
                    setTypeUI = value;
                    // The binding key is looked up only when the dictionary is present and the
                    // text is not empty; otherwise SetTypeBinding keeps its old value.
                    if (SetTypeBindingUIDictionary != null && !string.IsNullOrEmpty(setTypeUI))
                    {
                        IEnumerable<KeyValuePair<string, string>> filterList = SetTypeBindingUIDictionary.Where(
                            item => item.Value == setTypeUI);
                        if (filterList != null && filterList.Any())
                        {
                            // The first entry whose value equals the display text supplies the
                            // key; e.g. with an entry "a" to "Radio", choosing "Radio" sets
                            // SetTypeBinding to "a". No match leaves it unchanged.
                            SetTypeBinding = filterList.FirstOrDefault().Key;
                        }
                    }
                    RaisePropertyChanged("SetTypeUI");
                }
            }
        }

        /// <summary>
        /// Nullable, so a condition can carry no join operator; the constructor sets And.
        /// </summary>
        private AndOR? andOr;
        /// <summary>
        /// Get or set the And/Or operator label in UI
        /// </summary>
        public AndOR? AndOr
        {
            get
            {
                return andOr;
            }
            set
            {
                if (value != andOr)
                {
                    andOr = value;
                    RaisePropertyChanged("AndOr");
                }
            }
        }

        private Operator operatorUI;
        /// <summary>
        /// Get or set the Operator which will be shown in UI
        /// </summary>
        public Operator Operator
        {
            get
            {
                return operatorUI;
            }
            set
            {
                if (value != operatorUI)
                {
                    operatorUI = value;
                    RaisePropertyChanged("Operator");
                }
            }
        }

        private string fieldUIName;
        /// <summary>
        /// Get or set the field name which will be shown in UI
        /// </summary>
        public string FieldUIName
        {
            get
            {
                return fieldUIName;
            }
            set
            {
                if (value != fieldUIName)
                {
                    fieldUIName = value;
                    // Mapping runs only when a field info list is present and the name is not
                    // empty; a name with no matching UiLable leaves the binding name and scale as
                    // they were.
                    if (UIFieldInfoList != null && !string.IsNullOrEmpty(fieldUIName))
                    {
                        IEnumerable<UIFieldInfo> filterList = UIFieldInfoList.Where(
                            item => item.UiLable == fieldUIName);
                        if (filterList != null && filterList.Any())
                        {
                            // Name and scale both come from the first field info whose UiLable
                            // equals the chosen text.
                            FieldBindingName = filterList.FirstOrDefault().FieldName;
                            FieldBindingNumberScale = filterList.FirstOrDefault().NumberScale;
                        }
                    }
                    RaisePropertyChanged("FieldUIName");
                    // ValueUI is announced too, so anything bound to the value refreshes after the
                    // field changes.
                    RaisePropertyChanged("ValueUI");
                }
            }
        }

        private string valueUI;
        /// <summary>
        /// Get or set the value which will be shown in UI
        /// </summary>
        public string ValueUI
        {
            get
            {
                return valueUI;
            }
            set
            {
                if (value != valueUI)
                {
                    valueUI = value;
                    RaisePropertyChanged("ValueUI");
                }
            }
        }

        private string toolTip;
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                if (value != toolTip)
                {
                    toolTip = value;
                    RaisePropertyChanged("ToolTip");
                }
            }
        }

        private string groupClauses;
        public string GroupClauses
        {
            get
            {
                return groupClauses;
            }
            set
            {
                if (value != groupClauses)
                {
                    groupClauses = value;
                    RaisePropertyChanged("GroupClauses");
                }
            }
        }

        private ObservableCollection<string> setTypeUIList;
        /// <summary>
        /// This and the list setters below compare by reference, so a new instance raises a notice
        /// even with the same contents, while changes inside the same collection are not announced
        /// here.
        /// </summary>
        public ObservableCollection<string> SetTypeUIList
        {
            get
            {
                return setTypeUIList;
            }
            set
            {
                if (setTypeUIList != value)
                {
                    setTypeUIList = value;
                    RaisePropertyChanged("SetTypeUIList");
                }
            }
        }

        private ObservableCollection<string> fieldUINamesOfSet;
        public ObservableCollection<string> FieldUINamesOfSet
        {
            get
            {
                return fieldUINamesOfSet;
            }
            set
            {
                if (value != fieldUINamesOfSet)
                {
                    fieldUINamesOfSet = value;
                    RaisePropertyChanged("FieldUINamesOfSet");
                }
            }
        }

        private ObservableCollection<Operator> availableOperators;
        public ObservableCollection<Operator> AvailableOperators
        {
            get
            {
                return availableOperators;
            }
            set
            {
                if (value != availableOperators)
                {
                    availableOperators = value;
                    RaisePropertyChanged("AvailableOperators");
                }
            }
        }

        private ObservableCollection<string> availableValues;
        public ObservableCollection<string> AvailableValues
        {
            get
            {
                return availableValues;
            }
            set
            {
                if (value != availableValues)
                {
                    availableValues = value;
                    RaisePropertyChanged("AvailableValues");
                }
            }
        }

        private ObservableCollection<AndOR> availableAndOr;
        public ObservableCollection<AndOR> AvailableAndOr
        {
            get
            {
                return availableAndOr;
            }
            set
            {
                if (value != availableAndOr)
                {
                    availableAndOr = value;
                    RaisePropertyChanged("AvailableAndOr");
                }
            }
        }

        private ValueEditType valueEditType;
        public ValueEditType ValueEditType
        {
            get
            {
                return valueEditType;
            }
            set
            {
                if (value != valueEditType)
                {
                    valueEditType = value;
                    RaisePropertyChanged("ValueEditType");
                }
            }
        }

        /// <summary>
        /// for validationa
        /// </summary>
        public bool IsValid
        {
            // Valid exactly when no value error text is set; null and empty both count as valid.
            get
            {
                return string.IsNullOrEmpty(ValueError);
            }
        }

        private String valueError;
        public String ValueError
        {
            get
            {
                return valueError;
            }
            set
            {
                if (value != valueError)
                {
                    valueError = value;
                    // ValueUI is raised as well, so its error, served by the indexer below, is
                    // fetched anew.
                    RaisePropertyChanged("ValueError");
                    RaisePropertyChanged("ValueUI");
                }
            }
        }

        private bool dirtyFlag;
        public bool DirtyFlag
        {
            get
            {
                return dirtyFlag;
            }
            set
            {
                if (value != dirtyFlag)
                {
                    dirtyFlag = value;
                    RaisePropertyChanged("DirtyFlag");
                }
            }
        }

        /// <summary>
        /// Counts parent links up to the root: a root gives 0, the child of a child gives 2. The
        /// parent chain must end, since a loop of links would never finish.
        /// </summary>
        public int Deep
        {
            get
            {
                QueryCondition parent = this;
                int result = 0;
                while(parent.ParentNode != null)
                {
                    parent = parent.ParentNode;
                    result++;
                }
                return result;
            }
        }

        /// <summary>
        /// Walks the same parent chain as Deep; a root returns itself.
        /// </summary>
        public QueryCondition RootNode
        {
            get
            {
                QueryCondition node = this;
                while(node.ParentNode != null)
                {
                    node = node.ParentNode;
                }
                return node;
            }
        }

        /// <summary>
        /// Set by the SetTypeUI setter when its text matches a dictionary entry, and also open to
        /// direct assignment.
        /// </summary>
        public string SetTypeBinding
        {
            get;
            set;
        }

        public string SetTypeDB
        {
            get;
            set;
        }

        public string TargetSetTypeDB
        {
            get;
            set;
        }

        public int IndexDB
        {
            get;
            set;
        }

        public FieldLocation FieldLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Set together with FieldBindingNumberScale by the FieldUIName setter from the matching
        /// field info.
        /// </summary>
        public string FieldBindingName
        {
            get;
            set;
        }

        public string FieldBindingNumberScale
        {
            get;
            set;
        }

        public string FieldDBName
        {
            get;
            set;
        }

        public FieldBase FieldBinding
        {
            get;
            set;
        }

        public Set SetBinding
        {
            get;
            set;
        }

        public string ValueDB
        {
            get;
            set;
        }

        public DBFieldType FieldDataType
        {
            get;
            set;
        }

        /// <summary>
        /// Maps binding keys to display texts; SetTypeUI searches it by value, not by key.
        /// </summary>
        public Dictionary<string, string> SetTypeBindingUIDictionary
        {
            get;
            set;
        }

        /// <summary>
        /// Searched by UiLable whenever FieldUIName changes.
        /// </summary>
        public List<UIFieldInfo> UIFieldInfoList
        {
            get;
            set;
        }

        public Dictionary<string, string> ValueChoiceMap
        {
            get;
            set;
        }

        public DataMiningQueryType QueryType
        {
            get;
            set;
        }

        /// <summary>
        /// Only ValueUI can report an error: when Validate rejects the stored value error, the base
        /// Error text is returned, and any other property name gets an empty string.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "ValueUI")
                {
                    if (!Validate(valueError))
                    {
                        return this.Error;
                    }
                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            // Clearing ValueError after the base reset also raises ValueError and ValueUI when an
            // error was set, so the value display refreshes.
            ValueError = string.Empty;
        }
    }
}
