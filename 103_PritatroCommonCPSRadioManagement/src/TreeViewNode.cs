/*
 * Builds and maintains the navigation tree of groups, set categories and sets. Each node wraps an
 * optional Target model and derives its label and state from it. A node with no Target is a group,
 * whose Visible and IsEmpty are computed from its children; a SetCategory or Set target supplies
 * those values directly. Nodes come only from the static factories, which build children and hook
 * PropertyChanged handlers so that Visible, IsEmpty or IsValid changes are re-raised on the parent
 * node. UpdateNode and DeleteSetNode keep a category node's children in step with its sets,
 * reusing existing nodes where the same Set is still present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class TreeViewNode : UIModelBase
    {
        /// <summary>
        /// The three values returned by NodeType.
        /// </summary>
        public const string GroupType = "Group";
        public static readonly string SetType = "Set";
        public const string SetCategoryType = "SetCategory";

        /// <summary>
        /// Fallback label read by UIName only when Target is null. Set nodes store it too, but
        /// UIName then reads the Set's Alias instead.
        /// </summary>
        private string _uiName;
        /// <summary>
        /// Fallback name read only when Target is null. For groups it holds the resource ID passed
        /// to MakeGroupNode.
        /// </summary>
        private string _name;

        private ObservableCollection<TreeViewNode> _treeViewNodes;

        /// <summary>
        /// Private so that nodes are made only by the static factories. Every node starts with an
        /// empty, non-null child list.
        /// </summary>
        private TreeViewNode()
        {
            _treeViewNodes = new ObservableCollection<TreeViewNode>();
        }

        /// <summary>
        /// Read-only property. The factories replace the backing collection directly, and such a
        /// replacement is not announced.
        /// </summary>
        public ObservableCollection<TreeViewNode> TreeViewNodes
        {
            get
            {
                return _treeViewNodes;
            }
        }

        /// <summary>
        /// Checks run in order. In TeleportView mode, a root, non-teleport category with sets shows
        /// just its own UIName. Otherwise such a category shows its UIName plus the first set's
        /// Name, for example "Channels: Ch1". A single-instance record set (MaxNumOriginal 1) with
        /// a non-zero UITotalNum appends the first record's SetName outside TeleportView. Every
        /// other category shows its plain UIName.
        /// </summary>
        public string UIName
        {
            get
            {
                if (this.Target == null)
                {
                    return _uiName;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    if (RuntimeInfo.OperationMode == OperationMode.TeleportView
                        && setCategory.IsRoot && !setCategory.TelePortMode && setCategory.Sets.Any())
                    {
                        return setCategory.UIName;
                    }
                    // Same test without the mode check, so it is reached only outside
                    // TeleportView.
                    if (setCategory.IsRoot && !setCategory.TelePortMode && setCategory.Sets.Any())
                    {
                            return setCategory.UIName + ": " + setCategory.Sets[0].Name;
                    }
                    if (setCategory.RecSet == null)
                    {
                        return setCategory.UIName;
                    }
                    var recSet = setCategory.RecSet;
                    // A zero count returns the plain name before recSet[0] is read below.
                    if (recSet.UITotalNum == 0)
                    {
                        return setCategory.UIName;
                    }
                    if (recSet.MaxNumOriginal == 1)
                    {
                        if (RuntimeInfo.OperationMode == OperationMode.TeleportView)
                        {
                            return setCategory.UIName;
                        }

                        // StrValue turns the first record's SetName field into text.
                        return setCategory.UIName + ": " + recSet[0]["SetName"].StrValue();
                    }
                    return setCategory.UIName;
                }
                var set = this.Target as Set;
                if (set != null)
                {
                    // Set nodes are labelled by Alias, while Name gives the Set's Name.
                    return set.Alias;
                }
                // Any other target type gets no label.
                return string.Empty;
            }
        }

        public string Name
        {
            get
            {
                // For group nodes this is the resource ID that MakeGroupNode stored.
                if (this.Target == null)
                {
                    return _name;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    return setCategory.Name;
                }
                return (this.Target as Set).Name;
            }
            // Only Set targets accept a new name, and the value is written to the Set itself. The
            // write is skipped when the value equals _uiName. No change notification is raised
            // here.
            set
            {
                var set = this.Target as Set;
                if (set != null && value != _uiName)
                {
                    set.Name = value;
                }
            }
        }

        /// <summary>
        /// Any non-null target that is not a SetCategory counts as a set.
        /// </summary>
        public string NodeType
        {
            get
            {
                if (this.Target == null)
                {
                    return TreeViewNode.GroupType;
                }
                else if (this.Target is SetCategory)
                {
                    return TreeViewNode.SetCategoryType;
                }
                else
                {
                    return TreeViewNode.SetType;
                }
            }
        }

        /// <summary>
        /// A group is visible when at least one child is, so a group with no children is hidden.
        /// Categories and sets report their own visibility flags.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (this.Target == null)
                {
                    foreach (var node in _treeViewNodes)
                    {
                        if (node.Visible)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    return setCategory.Visible;
                }
                return (this.Target as Set).IsVisible;
            }
        }

        /// <summary>
        /// A group is empty only if every child is empty, so a group with no children counts as
        /// empty. A Set target always reports true; only a category reports real content.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (this.Target == null)
                {
                    foreach (var node in _treeViewNodes)
                    {
                        if (!node.IsEmpty)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    return setCategory.IsEmpty;
                }
                return true;
            }
        }

        /// <summary>
        /// Groups are always valid. A non-teleport category with capacity 1 that holds exactly one
        /// set is valid only if both that set and the category are. Otherwise the category's own
        /// IsValid decides.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.Target == null)
                {
                    return true;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    if (!setCategory.TelePortMode && setCategory.MaxCapacity == 1 && setCategory.Sets.Count == 1)
                    {
                        return setCategory.Sets[0].IsValid && setCategory.IsValid;
                    }
                    return setCategory.IsValid;
                }
                return (this.Target as Set).IsValid;
            }
        }

        /// <summary>
        /// Tri-state value. It is null for groups, sets and categories without a RecSet; otherwise
        /// it is true exactly when MaxNumOriginal is 1.
        /// </summary>
        public bool? IsSingleInstance
        {
            get
            {
                if (this.Target == null)
                {
                    return null;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    if (setCategory.RecSet == null)
                    {
                        return null;
                    }
                    return setCategory.RecSet.MaxNumOriginal == 1;
                }

                return null;
            }
        }

        /// <summary>
        /// Null except for category nodes, which report the category's IsShareable.
        /// </summary>
        public bool? IsShareable
        {
            get
            {
                if (this.Target == null)
                {
                    return null;
                }
                var setCategory = this.Target as SetCategory;
                if (setCategory != null)
                {
                    return setCategory.IsShareable;
                }

                return null;
            }
        }

        /// <summary>
        /// Null for group nodes. Within this class it is assigned only inside the factories.
        /// </summary>
        public UIModelBase Target { get; private set; }

        /// <summary>
        /// Looks up the display text for resId and keeps resId itself as Name. The given children
        /// are copied into a new collection; a null or empty list leaves the empty collection from
        /// the constructor. Each child's Visible and IsEmpty changes are re-raised on the group so
        /// that its computed values refresh, and any exception from that is logged rather than
        /// passed back to the child's notifier. Children added to the collection later get no such
        /// handler.
        /// </summary>
        public static TreeViewNode MakeGroupNode(string resId, ICollection<TreeViewNode> children)
        {
            var name = PacResourceFactory.Instance().GetStringByResourceID(resId, null);
            var root = new TreeViewNode()
            {
                _uiName = name,
                _name = resId
            };
            if (children != null && children.Any())
            {
                root._treeViewNodes = new ObservableCollection<TreeViewNode>(children);
            }
            foreach (TreeViewNode node in root._treeViewNodes)
            {
                node.PropertyChanged += (sender, e) =>
                {
                    try
                    {
                        if (e.PropertyName == "Visible")
                        {
                            root.RaisePropertyChanged("Visible");
                        }
                        else if (e.PropertyName == "IsEmpty")
                        {
                            root.RaisePropertyChanged("IsEmpty");
                        }
                    }
                    catch (Exception exc)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(exc, LoggingLevel.Error);
                    }
                };
            }
            return root;
        }

        /// <summary>
        /// Appends a new node for set to the category node and returns it. No PropertyChanged
        /// handler is attached, so changes on the new node are not forwarded to the category node.
        /// </summary>
        public static TreeViewNode AddSetNode(TreeViewNode setCategoryNode, Set set)
        {
            TreeViewNode setNode = new TreeViewNode()
            {
                _uiName = set.Alias,
                _name = set.Name,
            };
            setNode.Target = set;
            if (setCategoryNode.TreeViewNodes == null)
            {
                setCategoryNode._treeViewNodes = new ObservableCollection<TreeViewNode>();
            }
            setCategoryNode.TreeViewNodes.Add(setNode);
            return setNode;
        }

        /// <summary>
        /// Rebuilds a non-root category node's children to match setCategory.Sets, in that order.
        /// Existing nodes whose Target equals a Set are kept, new sets get fresh nodes without
        /// event forwarding, and nodes for sets no longer present are dropped. Root categories are
        /// returned untouched. The same collection instance is cleared and refilled, so bindings to
        /// TreeViewNodes stay attached.
        /// </summary>
        public static TreeViewNode UpdateNode(TreeViewNode setCategoryNode, SetCategory setCategory)
        {
            if (setCategory.IsRoot)
            {
                return setCategoryNode;
            }

            // Snapshot taken before Clear so that the old nodes can still be found and reused.
            var children = new ObservableCollection<TreeViewNode>(setCategoryNode.TreeViewNodes);
            setCategoryNode.TreeViewNodes.Clear();
            foreach (Set set in setCategory.Sets)
            {
                TreeViewNode node = children.FirstOrDefault(item => item.Target == set);
                if (node != null)
                {
                    setCategoryNode.TreeViewNodes.Add(node);
                }
                else
                {
                    TreeViewNode setNode = new TreeViewNode()
                    {
                        _uiName = set.Alias,
                        _name = set.Name,
                    };
                    setNode.Target = set;
                    setCategoryNode.TreeViewNodes.Add(setNode);
                }
            }
            return setCategoryNode;
        }

        /// <summary>
        /// Returns true when setNode was a direct child and has been removed, otherwise false. Only
        /// direct children are searched.
        /// </summary>
        public static bool DeleteSetNode(TreeViewNode setCategoryNode, TreeViewNode setNode)
        {
            return setCategoryNode.TreeViewNodes.Remove(setNode);
        }

        /// <summary>
        /// Builds a node for a category, or returns null for a null category. Child set nodes are
        /// made only when the category has sets and a RecSet whose MaxNumOriginal is not 1. A
        /// missing or single-instance RecSet gives a leaf, and UIName then carries the set's name
        /// instead. Each child's Visible and IsValid changes, and the category model's Visible,
        /// IsEmpty and IsValid changes, are re-raised on the node.
        /// </summary>
        public static TreeViewNode MakeSetCategoryNode(SetCategory setCategory)
        {
            // The node is built before the null check; for a null category it is simply discarded.
            TreeViewNode setCategoryNode = new TreeViewNode() { Target = setCategory };

            if (setCategory == null)
            {
                return null;
            }

            // false is kept for a non-null RecSet whose MaxNumOriginal is not 1. For example, 4
            // gives false and child nodes, while 1 gives true and no children.
            bool? isSingle = false;
            if (setCategory.RecSet == null)
            {
                isSingle = null;
            }
            else if(setCategory.RecSet.MaxNumOriginal == 1)
            {
                isSingle = true;
            }                
            
            // false == isSingle is false for both null and true, so only the multi-instance case
            // builds children.
            if (setCategory.Sets != null && setCategory.Sets.Any() && false == isSingle)
            {
                List<TreeViewNode> children = new List<TreeViewNode>();
                foreach (Set set in setCategory.Sets)
                {
                    string uiName = set.Alias;
                    TreeViewNode node = new TreeViewNode()
                    {
                        _uiName = uiName,
                        _name = set.Name
                    };
                    node.Target = set;
                    children.Add(node);
                }

                if (children.Any())
                {
                    setCategoryNode._treeViewNodes = new ObservableCollection<TreeViewNode>(children);
                }

                foreach (TreeViewNode setNode in setCategoryNode._treeViewNodes)
                {
                    setNode.PropertyChanged += (sender, e) =>
                    {
                        try
                        {
                            if (e.PropertyName == "Visible")
                            {
                                setCategoryNode.RaisePropertyChanged("Visible");
                            }
                            else if (e.PropertyName == "IsValid")
                            {
                                setCategoryNode.RaisePropertyChanged("IsValid");
                            }
                        }
                        catch (Exception exc)
                        {
                            LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(exc, LoggingLevel.Error);
                        }
                    };
                }
            }

            // Subscribes on the category model itself. The handler captures the node, so the
            // category model holds a reference to it for as long as the subscription lasts.
            setCategory.PropertyChanged += (sender, e) =>
            {
                try
                {
                    if (e.PropertyName == "Visible")
                    {
                        setCategoryNode.RaisePropertyChanged("Visible");
                    }
                    else if (e.PropertyName == "IsEmpty")
                    {
                        setCategoryNode.RaisePropertyChanged("IsEmpty");
                    }
                    else if (e.PropertyName == "IsValid")
                    {
                        setCategoryNode.RaisePropertyChanged("IsValid");
                    }
                }
                catch (Exception exc)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(exc, LoggingLevel.Error);
                }
            };
            
            return setCategoryNode;
        }

        /// <summary>
        /// Builds the category node with its event forwarding from the category model, then
        /// replaces any set children with the supplied children. Those supplied nodes get no
        /// handler, so their changes are not forwarded to this node. setCategory must be non-null,
        /// because a null category yields a null node here.
        /// </summary>
        public static TreeViewNode MakeRootSetCategoryNode(SetCategory setCategory, ICollection<TreeViewNode> children)
        {
            TreeViewNode setCategoryNode = TreeViewNode.MakeSetCategoryNode(setCategory);

            setCategoryNode._treeViewNodes = new ObservableCollection<TreeViewNode>();
            setCategoryNode._treeViewNodes.AddRange(children);

            return setCategoryNode;
        }

        /// <summary>
        /// Depth-first, pre-order search through nodes and all their descendants for the node whose
        /// Target is setCatetory. It returns the first match, or null when there is none. A null
        /// list ends that branch. Passing null matches the first node that has no Target, which is
        /// the first group met.
        /// </summary>
        public static TreeViewNode FindTreeNode(IList<TreeViewNode> nodes, SetCategory setCatetory)
        {
            if (nodes == null)
            {
                return null;
            }
            foreach (TreeViewNode node in nodes)
            {
                if (node.Target == setCatetory)
                {
                    return node;
                }
                var child = FindTreeNode(node.TreeViewNodes, setCatetory);
                if (child != null)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Groups match by Name, which is their resource ID, and categories also match by Name.
        /// Sets match by SetType, so two different sets of the same type count as the same. Nodes
        /// of different kinds never match. string.Equals compares ordinally and treats two nulls as
        /// equal.
        /// </summary>
        public static bool AreTreeNodesSameType(TreeViewNode a, TreeViewNode b)
        {
            if (a.Target == null && b.Target == null && string.Equals(a.Name, b.Name))
            {
                return true;
            }

            if (a.Target is SetCategory && b.Target is SetCategory && string.Equals(a.Name, b.Name))
            {
                return true;
            }

            if (a.Target is Set && b.Target is Set && string.Equals(((Set)a.Target).SetType, ((Set)b.Target).SetType))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns UIName, so a control that shows the node through ToString uses the same label as
        /// the UIName binding.
        /// </summary>
        public override string ToString()
        {
            return this.UIName;
        }

        #region Non-fixed

        /// <summary>
        /// Announces IsValid and UIName together. No handler set up in this class forwards a UIName
        /// change, so without this call bindings to it are not refreshed.
        /// </summary>
        public virtual void RaisePropertyChanged()
        {
            this.RaisePropertyChanged("IsValid");
            this.RaisePropertyChanged("UIName");
        }

        #endregion
    }
}
