/*
 * Forms the abstract base for every node of a BL document tree (records, record sets, fields,
 * proxy nodes), carrying the document link, the parent pointer and a shared property block. Paths
 * are resolved by splitting them into segments and walking parent or child links, with a static
 * cache for record-set lookups. Constraint methods attached to a node are filtered by record
 * position, program mode and product line, then run by reflection between a push and a pop on the
 * constraint manager's stack. Validation runs any value setter first, then internal and external
 * Valid constraints, and stores the result and error message. Dependency lists built while
 * constraints run decide which nodes are checked again after a change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core
{
    /// <summary>
    /// Abstract base of all document nodes; the KnownType list lets a DataContract serializer
    /// resolve the concrete node classes behind BLNode references, and IsReference keeps shared
    /// parent and child references as single objects in the serialized graph.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [DebuggerDisplay("{FullRelPath} {UIName} TieredOut<{TieredOut}>")]
    [KnownType(typeof(BLBinaryField))]
    [KnownType(typeof(BLBoolField))]
    [KnownType(typeof(BLListField))]
    [KnownType(typeof(BLStringField))]
    [KnownType(typeof(BLRefField))]
    [KnownType(typeof(BLIntegerField))]
    [KnownType(typeof(BLDecimalField))]
    [KnownType(typeof(BLNodeSet))]
    [KnownType(typeof(BLRecSet))]
    [KnownType(typeof(BLRecord))]
    public abstract class BLNode : INodeHelper, INodeInternal, INode, INodeConstraint, INodePath, INodeInteraction,
        IDisposable, ICloneable, IComparable<BLNode>
    {
        /// <summary>
        /// This registers a method to notify that the BLNode has been disposed.
        /// </summary>
        public event Action Disposed;
        /// <summary>
        /// This will add the property value into the BLnodeConstData to prevent the modification of report case and to improve the performance.
        /// </summary>
        [DataMember]
        internal BLNodeConstData _blNodeInternal = new BLNodeConstData();
        /// <summary>
        /// Stored validity; starts true, so a node counts as valid until a validation pass sets it
        /// false.
        /// </summary>
        [DataMember] private bool _validateStatus = true;
        /// <summary>
        /// When set, ValidCheck returns at once and the node keeps its last validity.
        /// </summary>
        [DataMember] internal bool IsDeleted;
        /// <summary>
        /// Only this document reference is serialized; the typed views below are rebuilt from it by
        /// SetDocument after deserialization and when a parent is assigned.
        /// </summary>
        [DataMember] protected IBLDocument _documentBase;
        protected BLDocument _blDocument;
        protected IBLDocumentHelper _documentHelper;
        protected IBLDocumentInternal _documentInternal;
        /// <summary>
        /// Committed error of the last failed validation; InvalidError returns it when no UI error
        /// is set.
        /// </summary>
        [NonSerialized] protected CPSMessage _blInvalidError;
        /// <summary>
        /// Pending error written by SendInvalidError and the SetInvalidError helpers while
        /// constraints run; RecordValidMessage copies it into _blInvalidError when the node ends
        /// invalid.
        /// </summary>
        [NonSerialized] protected CPSMessage _tempInvalidError;

        /// <summary>
        /// Keep node temp invalid error
        /// </summary>
        [NonSerialized] protected CPSMessage _uiInvalidError;
        /// <summary>
        /// Serialized parent link; the Parent setter also moves the document reference down to this
        /// node and its subtree.
        /// </summary>
        [DataMember] private BLNode parent;
        /// <summary>
        /// False until the first validation pass with no trigger node;
        /// ShallRunValueSetterDuringValidateCheck flips it to true and runs the value setter that
        /// one time. Clone resets it to false.
        /// </summary>
        [DataMember] private bool readyForEdit;
        /// <summary>
        /// Guards ValidCheck against re-entry while this node is already being validated;
        /// CleanInvalidError only clears errors while it is true.
        /// </summary>
        private bool isValidating = false;
        /// <summary>
        /// Upper bound on the number of changeset entries in RecsetByPathCache; once the count goes
        /// above it, the whole cache is cleared.
        /// </summary>
        private const int CacheMaxItems = 271;
        /// <summary>
        /// Shared empty result returned when a node has no matching constraints; every caller gets
        /// the same instance.
        /// </summary>
        private static readonly List<ConsMethodInfo> emptyConsMethodInfos = new List<ConsMethodInfo>();
        /// <summary>
        /// Process-wide cache used by GetRecSetByAbsOrRelPath, keyed by document changeset, then by
        /// the caller's FullPath, then by the requested path. A new changeset number starts a new
        /// bucket, so entries from older changesets are never read again.
        /// </summary>
        private static readonly
            ConcurrentDictionary<int, ConcurrentDictionary<string, ConcurrentDictionary<string, IRecSet>>>
            RecsetByPathCache =
                new ConcurrentDictionary<int, ConcurrentDictionary<string, ConcurrentDictionary<string, IRecSet>>>();

        /// <summary>
        /// Value is changed during ValueSetter.
        /// </summary>
        protected bool IsValueChangedDuringValueSetter = false;

        /// <summary>
        /// Nodes to schedule for another valid check when this node changes; filled by
        /// AddDepInternal and walked by TriggerDependency.
        /// </summary>
        internal BLNodeList dependList;
        /// <summary>
        /// Nodes whose change may fire this node's value setter; IfTriggerInValueSetterDepNode
        /// reads it and the value-setter paths clear and refill it.
        /// </summary>
        internal BLNodeList vtDependList;
        /// <summary>
        /// Names of fields that depend on this node for refresh, without duplicates or the node's
        /// own name.
        /// </summary>
        internal List<string> refreshDependList;

        /// <summary>
        /// Subclasses name the node at construction; the name is stored in the shared property
        /// block, not in a field of its own.
        /// </summary>
        protected BLNode(string name)
        {
            Name = name;
        }

        public abstract INode[] Children { get; }

        public abstract bool IsExistingChild(string name);

        public abstract INode GetChild(string name);

        public abstract TNode GetChildNotNull<TNode>(string name) where TNode : class, INode;

        public abstract bool UIValid { get; }

        /// <summary>
        /// Writing a different value tells the document helper that this node's validity changed
        /// before the value is stored, so a document must be attached before the first change.
        /// </summary>
        internal bool validateStatus
        {
            get { return _validateStatus; }
            set
            {
                if (value != _validateStatus)
                {
                    _documentHelper.NotifyNewValidChangeNodes(this, value);
                }

                _validateStatus = value;
            }
        }

        public IBLDocument Document => _documentBase;

        public IBLDocumentHelper DocumentHelper => _documentHelper;

        public IBLDocumentInternal DocumentInternal => _documentInternal;

        /// <summary>
        /// Reads the operation mode through the concrete BLDocument view, so it needs a document
        /// that is a BLDocument.
        /// </summary>
        public OperationMode DocOperationMode => _blDocument.OperationMode;

        /// <summary>
        /// Runs after DataContract deserialization to rebuild the typed document views, which are
        /// not serialized.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            SetDocument(_documentBase);
        }

        public virtual INode Parent
        {
            get { return parent; }
            // A null value is ignored, so Parent cannot be cleared through this setter. Casting to
            // BLNode means only BLNode instances can be assigned.
            set
            {
                if (value == null)
                {
                    return;
                }

                parent = (BLNode)value;
                // When the new parent already belongs to a document, the node takes that document
                // and a SetNodeDocumentVisitor passes it down to every descendant. A parent
                // without a document leaves this node's document as it was.
                if (parent._documentBase != null)
                {
                    SetDocument(parent._documentBase);
                    //notify children to change document
                    using (Visitor v = new SetNodeDocumentVisitor(_documentHelper))
                    {
                        Accept(v);
                    }
                }
            }
        }

        public ConstraintManager ConManager => _documentHelper.ConstraintManager;

        /// <summary>
        /// Allowed only when setName names the top record set of this node; any other name throws,
        /// and the result is always the top record.
        /// </summary>
        public IRecord GetIntraTopSetRecord(string setName)
        {
            if (TopRecSet.Name == setName)
            {
                return TopRecord;
            }

            throw new LegacyCommonException(CommonErrorCode.BLCore, " Set path has been changed");
        }

        public IRecord TopRecord => PropertyUtility.GetTopRecord(this);
        public IRecSet TopRecSet => PropertyUtility.GetTopRecSet(this);

        /// <summary>
        /// Returns the record set that encloses this node in the record set, record, field layout.
        /// A field goes two levels up (record, then set), a record one level, and a nested set two
        /// levels to the set of the record that holds it. A node of any other kind gets null.
        /// </summary>
        public IRecSet RecSet
        {
            get
            {
                if (this is IField)
                {
                    return parent.parent as IRecSet;
                }

                if (this is IRecord)
                {
                    return parent as IRecSet;
                }

                if (this is IRecSet && parent.parent != null)
                {
                    return parent.parent as IRecSet;
                }

                return null;
            }
        }

        /// <summary>
        /// True only in CPS3 documents, for record number 0 of a set named "Configs". FullRelPath
        /// uses it to cut paths at that record.
        /// </summary>
        public bool IsConfigurationNode()
        {
            if (_documentBase.DocMode != DocMode.CPS3)
            {
                return false;
            }

            return (this is IRecord) && this.parent.Name == "Configs" &&
                   ((this as BLRecord)._recNum == 0);
        }
        /// <summary>
        /// Builds a new list on each call by running GetSubFieldListVisitor over this node; the
        /// result depends on how the concrete node's Accept walks its children.
        /// </summary>
        public IList<IField> FieldList
        {
            get
            {
                IList<IField> fieldList = new List<IField>();
                using (GetSubFieldListVisitor v = new GetSubFieldListVisitor(fieldList))
                {
                    this.Accept(v);
                }
                return fieldList;
            }
        }

        /// <summary>
        /// Valid check doesn't raise validCheck event to parent, it just calculate Valid figure and return.
        /// </summary>
        public bool Valid
        {
            // Reading first checks whether another party holds the document lock and whether the
            // calling constraint may read Valid, then refuses reads during memory construction or
            // while checks are pending outside a constraint run.
            get
            {
                ConstraintManager cons_manager = ConManager;
                _documentHelper.CheckIfLockByOthers();
                cons_manager.ConsChecking.checkIfAccessFromConsMethod(this, cons_manager.checkNode, cons_manager.LastConsMethodInfo, "Valid");

                CheckIfAllowToAccessValidProperty();
                return validateStatus;
            }
            set
            {
                // The setter runs only the constraint access check, then stores through
                // validateStatus, which notifies the document on change.
                ConstraintManager cons_manager = ConManager;
                cons_manager.ConsChecking.checkIfAccessFromConsMethod(this, cons_manager.checkNode, cons_manager.LastConsMethodInfo, "Valid");
                this.validateStatus = value;
            }
        }

        /// <summary>
        /// Two rules: Valid cannot be read in MemoryConstruct mode, and while the constraint
        /// manager has pending checks it can only be read from inside a running constraint.
        /// </summary>
        private void CheckIfAllowToAccessValidProperty()
        {
            if (this.DocOperationMode == OperationMode.MemoryConstruct)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongOperation, "Shall not access valid in Construct Mode.");
            }

            if (this.ConManager.IsPendingChecking() && !this.IsNodesValidatingOngoing)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongOperation, "Unknown document mode error");
            }
        }

        /// <summary>
        /// Orders nodes by Name with ordinal comparison, so case and culture have no effect.
        /// </summary>
        public int CompareTo(BLNode other)
        {
            return string.Compare(Name, other.Name, StringComparison.Ordinal);
        }
        /// <summary>
        /// Shallow copy: the copy shares the property block, parent, document and refreshDependList
        /// with the source, but starts with no dependency lists and readyForEdit false, so its
        /// first null-trigger validation runs the value setter again.
        /// </summary>
        public virtual object Clone()
        {
            BLNode node = (BLNode)MemberwiseClone();
            node.dependList = null;
            node.vtDependList = null;
            node.readyForEdit = false;
            return node;
        }

        /// <summary>
        /// Keeps one document reference and three typed views of it; a view whose interface the
        /// document does not implement becomes null.
        /// </summary>
        internal void SetDocument(IBLDocument inputDoc)
        {
            _documentBase = inputDoc;
            _blDocument = _documentBase as BLDocument;
            _documentInternal = _documentBase as IBLDocumentInternal;
            _documentHelper = _documentBase as IBLDocumentHelper;
        }

        /// <summary>
        /// With no document yet, a node counts as under construction.
        /// </summary>
        public bool IsInConstructMode
        {
            get
            {
                if (_documentBase == null)
                {
                    return true;
                }

                return _documentHelper.IsInConstruct;
            }
        }

        private BLNode GetTheRoot()
        {
            return _documentInternal.Root as BLNode;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// The IsDisposed check makes a second call do nothing. Each dependency list is cleared
        /// under its own lock, then the flag is set and Disposed is raised.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (dependList != null)
            {
                lock (dependList)
                {
                    dependList.Clear();
                }
            }

            if (this.vtDependList != null)
            {
                lock (this.vtDependList)
                {
                    this.vtDependList.Clear();
                }
            }

            if (refreshDependList != null)
            {
                lock (refreshDependList)
                {
                    refreshDependList.Clear();
                }
            }

            IsDisposed = true;
            Disposed?.Invoke();
        }

        /// <summary>
        /// Creates the sensitive set on first use and appends the names; duplicates are kept.
        /// </summary>
        public void AddSensitiveSet(IList<string> depSet)
        {
            if (SensitiveSet == null)
            {
                SensitiveSet = new List<string>();
            }

            SensitiveSet.AddRange(depSet);
        }

        /// <summary>
        /// Returns false and does nothing when checking is already suspended, so only the outermost
        /// of nested calls suspends. Otherwise pending checks run first (except inside a running
        /// constraint), then checking is suspended. The result should be passed to
        /// OperationalAction_End.
        /// </summary>
        public bool OperationalAction_Start()
        {
            ConstraintManager constManager = ConManager;
            if (constManager.IsSuspended)
            {
                return false;
            }

            if (!this.IsNodesValidatingOngoing)
            {
                CheckConstraints();
            }

            constManager.Suspend();
            return true;
        }

        /// <summary>
        /// Only a true status, which only the call that did the suspending gets, resumes the
        /// constraint manager and runs the checks held back during the action.
        /// </summary>
        public void OperationalAction_End(bool actionStatus)
        {
            if (actionStatus)
            {
                ConManager.Resume();
                if (!IsNodesValidatingOngoing)
                {
                    CheckConstraints();
                }
            }
        }

        /// <summary>
        /// Check if Active value setter: 
        /// The node self is a record set or a record
        /// And the constraint property has triger names, and call to this method is part of trigger nodes
        /// </summary>
        private bool CheckActiveValueSetterConstraintBeforeRunning(ConsMethodInfo constraint, INode trigger)
        {
            // Active value setters belong on records or record sets; any other node throws at
            // once.
            if (!(this is IRecSet) && !(this is IRecord))
            {
                throw new LegacyCommonException(CommonErrorCode.ActiveValueSetterLevelError,
                    FormattableString.Invariant(
                        $"[ConsChecking - BC2001] Document error, active value setter is not on recset level. {constraint}"));
            }

            // A constraint with no trigger names always runs.
            if (constraint.TriggerNames == null)
            {
                return true;
            }

            IList<BLNode> triggerNodes = null;
            if (this is IRecSet)
            {
                // Because in IRecSet, the nodes can be very complicated, so a special function 
                // is developed to retrieve the nodes from the trigger data.
                triggerNodes = RetrieveNodesFromTriggerDataForRecSet(constraint);
            }
            else if (this is IRecord)
            {
                triggerNodes = RetrieveNodesFromTriggerDataForRecord(constraint);
            }

            // Only records and recsets fill triggerNodes, so any other node ends up here.
            if (triggerNodes == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullObj, "triggerNodes");
            }

            //logic:
            //1. update mode, trigger == null in revalidateall.
            //this is for the last valid check for this node, register trigger for all these nodes.
            if (trigger == null)
            {
                // Each trigger node gets this set in its dependList, so its change schedules a
                // check here, and this set gets the trigger node in vtDependList, so that check
                // passes ShallRunValueSetterDuringValidateCheck.
                foreach (BLNode node in triggerNodes)
                {
                    //register self to receive the trigger node's valid calucation trigger
                    node.AddDepInternal(this);
                    // register the trigger node to trigger value setter execution of self node.
                    this.AddValueSetterSensitiveNode(node);
                }
                // trigger is null, so skip running the value setter in opertion mode, 
                // later trigger will trigger the value setter execution
                return false;
            }
            //2. In CPSDocument.ValidCheck,After Valid checking, convert the status of the tagged node.
            //in this case, it will always trigger its active value setter,
            //not need to wait for VT's valid figure.
            if (triggerNodes.Any(node => node.Name == trigger.Name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Trigger data naming the enclosing record set is looked up beside this set; other sets
        /// are searched only for cross-set constraints in CPS3 documents, and any other entry is
        /// skipped.
        /// </summary>
        private IList<BLNode> RetrieveNodesFromTriggerDataForRecSet(ConsMethodInfo cons)
        {
            IList<BLNode> triggerNodes = new List<BLNode>();
            foreach (TriggerData item in cons.TriggerNames)
            {
                if (item.Set == RecSet.Name)
                {
                    // due to the restriction of BL component and Core component, we dont know exactely what kind of set it is.
                    //it will be a recset 
                    AddTriggerNodesFromSet(this, item, triggerNodes);
                }
                else if (cons.ConstraintLevel > ConstraintLevel.IntraSETALLOWED &&
                         _documentBase.DocMode == DocMode.CPS3)
                {
                    AddTriggerNodesFromTopSet(this, item, triggerNodes);
                }

            }

            return triggerNodes;
        }

        /// <summary>
        /// Looks up the trigger field from the record that holds the set, so a relative field path
        /// resolves among the set's siblings. A missing field throws.
        /// </summary>
        private void AddTriggerNodesFromSet(BLNode set, TriggerData trigger, IList<BLNode> triggerNodes)
        {
            BLNode dependSet = set.parent.GetNode(trigger.Field) as BLNode;
            if (dependSet == null)
            {
                throw new LegacyCommonException(CommonErrorCode.TriggerFieldMissingInSet,
                    "[ConsChecking-BC2001] Active Value setter - Trigger field is missed.");
            }

            triggerNodes.Add(dependSet);
        }

        /// <summary>
        /// Resolves a trigger in another top record set. A missing set is skipped, an embedded-set
        /// trigger goes to AddTriggerNodesFromEmbeddedSet, and a plain field is taken from record 0
        /// only when the set is defined with MaxNumOriginal of 1.
        /// </summary>
        private void AddTriggerNodesFromTopSet(BLNode self, TriggerData trigger, IList<BLNode> triggerNodes)
        {
            IRecSet topRecSet = self.GetTopRecSetOfCurrentDocument(trigger.Set);
            if (topRecSet == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(trigger.EmbeddedSet))
            {
                AddTriggerNodesFromEmbeddedSet(topRecSet, trigger, triggerNodes);
                return;
            }

            if (topRecSet.MaxNumOriginal == 1)
            {
                BLNode dependSet = topRecSet[0].GetNode(trigger.Field) as BLNode;
                if (dependSet != null)
                {
                    triggerNodes.Add(dependSet);
                }
            }
        }

        /// <summary>
        /// Only record 0 of the top set is searched for the embedded set. When found, the trigger
        /// field of every record in it is added, so a three-record embedded set can add three
        /// nodes.
        /// </summary>
        private void AddTriggerNodesFromEmbeddedSet(IRecSet topRecSet, TriggerData trigger,
            IList<BLNode> triggerNodes)
        {
            IRecSet embeddedSet = GetEmbeddedSetFromTopRecSetOfCurrentDocument(topRecSet[0], trigger.EmbeddedSet);

            //TFS:  15619
            if (embeddedSet == null || topRecSet.IsShareableSet || embeddedSet.IsShareableSet)
            {
                return;
            }

            foreach (IRecord item in embeddedSet)
            {
                BLNode dependSet = item.GetNode(trigger.Field) as BLNode;
                if (dependSet != null)
                {
                    triggerNodes.Add(dependSet);
                }
            }
        }


        /// <summary>
        /// For a record, each trigger entry resolves in one of three places: its own record set,
        /// the set one level above, or a top-level set. Entries that resolve to null are dropped
        /// rather than raising an error.
        /// </summary>
        private IList<BLNode> RetrieveNodesFromTriggerDataForRecord(ConsMethodInfo cons)
        {
            IList<BLNode> triggerNodes = new List<BLNode>();
            foreach (TriggerData item in cons.TriggerNames)
            {
                BLNode topNode = null;
                if (item.Set == RecSet.Name)
                {
                    topNode = RetrieveNodesFromTriggerDataForRecordParent(item);
                }
                else if (item.Set == RecSet.RecSet?.Name)
                {
                    topNode = RetrieveNodesFromTriggerDataForRecordCurrrentTopSet(item);
                }
                else
                {
                    topNode = RetrieveNodesFromTriggerDataForRecordCrossTopSet(cons, item);
                }

                if (topNode != null)
                {
                    triggerNodes.Add(topNode);
                }
            }

            return triggerNodes;
        }

        /// <summary>
        /// The field is resolved relative to this record, and a missing field throws.
        /// </summary>
        private BLNode RetrieveNodesFromTriggerDataForRecordParent(TriggerData item)
        {
            BLNode node = GetNode(item.Field) as BLNode;
            if (node == null)
            {
                throw new LegacyCommonException(CommonErrorCode.TriggerFieldMissing,
                    "[ConsChecking-BC2001] Active Value setter - Trigger field is missed.");
            }

            return node;
        }

        /// <summary>
        /// Steps up from this record's set to the record that holds it, and reads the field there
        /// only when that record's set has the trigger's set name; otherwise returns null.
        /// </summary>
        private BLNode RetrieveNodesFromTriggerDataForRecordCurrrentTopSet(TriggerData item)
        {
            IRecord record = RecSet.Parent as IRecord;
            if (record.Parent.Name == item.Set)
            {
                BLNode node = record.GetNode(item.Field) as BLNode;
                if (node == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.TriggerFieldMissing,
                        "[ConsChecking-BC2001] Active Value setter - Trigger field is missed.");
                }

                return node;
            }

            return null;
        }

        /// <summary>
        /// Cross-set lookup for records, used only for constraint levels above IntraSETALLOWED in
        /// CPS3 and only for sets with MaxNumOriginal of 1, where record 0 is the single record;
        /// every other case gives null.
        /// </summary>
        private BLNode RetrieveNodesFromTriggerDataForRecordCrossTopSet(ConsMethodInfo cons,
            TriggerData item)
        {
            if (cons.ConstraintLevel > ConstraintLevel.IntraSETALLOWED &&
                _documentBase.DocMode == DocMode.CPS3)
            {
                IRecSet set = GetTopRecSetOfCurrentDocument(item.Set);
                if (set != null && set.MaxNumOriginal == 1)
                {
                    return set[0].GetNode(item.Field) as BLNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Check if the constraint can be run in 3 steps
        /// 1. Check if the level is lower than the target. S and C level constraint can not run in this condition.
        /// 2. Check command and base line can be accepted
        /// 3. Check if the node depends on the set existence
        /// </summary>
        private bool CheckConstraintBeforeRunning(ConsMethodInfo constraint, ConstraintLevel level,
            string consProperty)
        {
            if (constraint == null)
            {
                return false;
            }

            if (!IsConstraintEnabled(constraint))
            {
                return false;
            }

            // Constraint levels are ordered, so a constraint above the requested level is skipped.
            // For example, an external constraint is not run when only intra-set checking is
            // allowed.
            if (constraint.ConstraintLevel > level)
            {
                // Target level is lower than method level
                return false;
            }

            if (!IfProductLineVersionAllowed(constraint))
            {
                throw new LegacyCommonException(CommonErrorCode.ConsCheckingError, " Constraints checking error");
            }

            // Dependency Check
            if (!IfDependsSetObserved(constraint, consProperty))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cons are only allowed to enabled together
        /// </summary>
        private bool IsConstraintEnabled(ConsMethodInfo constraint)
        {
            ProgramModes mode = BllContext.DefaultContext.GetProgramMode();
            return constraint.EnabledInProgram.HasFlag(mode);
        }

        /// <summary>
        /// Sometimes, there are multi constraints with the same name in the same class, in thsi case,
        /// this function is used to find the right one. Attention, use this function carefully. For more information
        /// please check the function called in this, currently only RetrieveDynamicProperty have this problem.
        /// </summary>
        internal ConsMethodInfo RetrieveSingleConsMethodFromMultiplePerDataContext(string attr)
        {
            IReadOnlyList<ConsMethodInfo> consList = RetrieveMulitpleConsMethodInfo(attr);
            if (consList.Count == 0)
            {
                return null;
            }

            return SelectOneConForRetrieveDynamicProperty(consList);
        }

        // logic for retrieve dynamic properties for document whose mode is MVO.
        private ConsMethodInfo SelectOneConForRetrieveDynamicProperty(IReadOnlyList<ConsMethodInfo> consList)
        {
            ConsMethodInfo noProductVersionCons = null, productVersionOrExternalCons = null;
            foreach (ConsMethodInfo item in consList)
            {
                ConsMethodInfo mi = item;
                if (mi.LstProductCPVersion == null)
                {
                    SelectOneConForRetrieveDynamicPropertyForNonVersion(mi, item, ref noProductVersionCons,
                        ref productVersionOrExternalCons);
                }
                else
                {
                    if (IfProductLineVersionAllowed(mi))
                    {
                        SelectOneConForRetrieveDynamicPropertyForSpecificVersion(item, ref productVersionOrExternalCons);
                    }
                }
            }

            if (_documentBase.DocMode == DocMode.CPS2)
            {
                return noProductVersionCons;
            }

            if (productVersionOrExternalCons != null)
            {
                return productVersionOrExternalCons;
            }

            return noProductVersionCons;
        }

        /// <summary>
        /// An unversioned constraint at or below IntraSETALLOWED fills the unversioned slot; a
        /// higher one counts as cross-set and fills the other slot.
        /// </summary>
        private void SelectOneConForRetrieveDynamicPropertyForNonVersion(ConsMethodInfo mi, ConsMethodInfo consItem,
            ref ConsMethodInfo noProductVersionCons,
            ref ConsMethodInfo productVersionOrExternalCons)
        {
            if (mi.ConstraintLevel <= ConstraintLevel.IntraSETALLOWED)
            {
                if (noProductVersionCons == null)
                {
                    noProductVersionCons = consItem;
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.ConsDefinitionError, "2 no productVersion constraints");
                }
            }
            else
            {
                if (productVersionOrExternalCons == null)
                {
                    productVersionOrExternalCons = consItem;
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.ConsDefinitionError,
                        "One refer relationship error, check if there are new scenario with Dana");
                }
            }
        }

        private void SelectOneConForRetrieveDynamicPropertyForSpecificVersion(ConsMethodInfo consItem,
            ref ConsMethodInfo productVersionOrExternalCons)
        {
            if (productVersionOrExternalCons == null)
            {
                productVersionOrExternalCons = consItem;
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.WrongOperation,
                    "One refer relationship error, check if there are new scenario with Dana");
            }
        }


        /// <summary>
        /// PLV and CPV specific. The last calc option cons shall be proessed.
        /// </summary>
        private bool IfProductLineVersionAllowed(ConsMethodInfo mi)
        {
            if (mi.LstProductCPVersion == null)
            {
                return true;
            }

            if (_documentBase.DocMode == DocMode.CPS2)
            {
                foreach (ProductCPVersionSection item in mi.LstProductCPVersion)
                {
                    if (RecSet != null && RecSet.RecSetType != SetType.General)
                    {
                        if (item.Product == RecSet.ResideProductFamily)
                        {
                            //For CPS2, constraints defined in set level can not use this way like "true/WorldWide"
                            throw new LegacyCommonException(CommonErrorCode.ConsDefinitionError,
                                FormattableString.Invariant(
                                    $"[ConsChecking - BC2030] Cons {mi} shall not have product Line versions that it is same as set [{item.Product}]] [{_documentBase.ProductLine}] [{RecSet.ResideProductFamily}]"));
                        }
                    }
                }
            }

            foreach (ProductCPVersionSection item in mi.LstProductCPVersion)
            {
                if (item.IsMatch(_documentBase.ProductLine, _documentBase.CPVersion))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only test if sets are within current record
        /// </summary>
        private bool CheckAllPossbileRecSetFromTopRecord(string set)
        {
            if (TopRecSet.Name == set)
            {
                return true;
            }

            var recSetCollection = _documentInternal.GetSetCollectionInternal(TopRecord, set);
            foreach (IRecSet item in recSetCollection)
            {
                if (item.TotalNum > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Test if sets are within the whole document.
        /// </summary>
        private bool CheckAllPossbileRecSetFromWholeDocument(string set)
        {
            var recSetCollection =
                _documentInternal.GetSetCollectionInternal(_documentBase.Root, set);
            foreach (IRecSet item in recSetCollection)
            {
                if (item != null && item.TotalNum > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// IntraSELFINSET constraints need no dependency check, and in CPS2 documents any cross-set
        /// constraint is refused. The must-have sets must then be known to the document. Intra-set
        /// constraints need them under the current top record and cross-set constraints need them
        /// anywhere in the document. Any other level falls through to false.
        /// </summary>
        private bool IfDependsSetObserved(ConsMethodInfo mi, string consProperty)
        {
            if (mi.ConstraintLevel == ConstraintLevel.IntraSELFINSET)
            {
                return true;
            }

            if (_documentBase.DocMode == DocMode.CPS2 && mi.ConstraintLevel > ConstraintLevel.IntraSETALLOWED)
            {
                return false;
            }

            // For the add precheck constraints of a set, the set itself is always available,
            // so it is skipped when the depended sets are checked.
            string knownSet = string.Empty;
            // When a set runs its own AddPrecheck or AddPrecheckByType constraint, its name is
            // excused from the document-wide existence test, which it might otherwise fail while
            // still empty.
            if (this is IRecSet)
            {
                if (consProperty == "AddPrecheck" || consProperty == "AddPrecheckByType")
                {
                    knownSet = Name;
                }
            }

            if (!AllDependedSetsExist(mi))
            {
                return false;
            }

            if (mi.ConstraintLevel == ConstraintLevel.IntraSETALLOWED)
            {
                return IfDependsSetObservedIntraTopSet(mi);
            }
            else if (mi.ConstraintLevel > ConstraintLevel.IntraSETALLOWED)
            {
                return IfDependsSetObservedCrossTopSet(mi, knownSet);
            }

            return false;
        }

        /// <summary>
        /// Only checks that every must-have set name is defined in the document, not that it holds
        /// records.
        /// </summary>
        private bool AllDependedSetsExist(ConsMethodInfo mi)
        {
            foreach (string set in mi.MustLstDepSets)
            {
                if (!_documentInternal.IsSetInDocument(set))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if all dependent set  or optional dependent existes.
        /// </summary>
        private bool IfDependsSetObservedIntraTopSet(ConsMethodInfo mi)
        {
            foreach (string set in mi.MustLstDepSets)
            {
                if (!CheckAllPossbileRecSetFromTopRecord(set))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IfDependsSetObservedCrossTopSet(ConsMethodInfo mi, string knownSet)
        {
            foreach (string set in mi.MustLstDepSets)
            {
                if (string.Equals(set, knownSet, StringComparison.Ordinal))
                {
                    continue;
                }

                if (!CheckAllPossbileRecSetFromWholeDocument(set))
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// This function decides whether the constraint running could keep going or not.
        /// </summary>
        protected void EnterConstraintsRunning(ConsMethodInfo methodInfo, string property)
        {
            ConstraintManager conManager = ConManager;
            ConsMethodInfo lastMethodRunning = conManager.LastConsMethodInfo;
            if (_documentBase.LogUserInput)
            {
                BlLogManager.GetLogger("Core_Logger").Warn("Run Constraint", methodInfo?.ToString());
            }

            if ((lastMethodRunning != null) && (!conManager.lastConsManager.AllowMultipileCons))
            {
                throw new LegacyCommonException(CommonErrorCode.ErrorProtocolUsage,
                    FormattableString.Invariant(
                        $"[ConsChecking-BC1003] Constraint {lastMethodRunning} is running when entering constraint {methodInfo}."));
            }

            ConsACCSingleTon.Factory.LogConsACC(this, methodInfo);
            conManager.lastConsManager.Push(this, property, methodInfo);
        }

        /// <summary>
        /// Pops the constraint stack only when its top entry is the exact method info being exited;
        /// an empty stack or another constraint on top throws.
        /// </summary>
        protected void ExitCostraintRunning(ConsMethodInfo methodInfo)
        {
            ConstraintManager conManager = this.ConManager;
            ConsMethodInfo lastMethodRunning = conManager.LastConsMethodInfo;
            if (lastMethodRunning == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ConsExitError,
                    "[ConsChecking-BC1003] Re-enter Constraint exit error");
            }

            if (lastMethodRunning != methodInfo)
            {
                throw new LegacyCommonException(CommonErrorCode.ConsExitError,
                    FormattableString.Invariant(
                        $"[ConsChecking-BC1003] Re-enter Constraint exit error {lastMethodRunning} Constraint running status when new {methodInfo} constraint "));
            }

            conManager.lastConsManager.Pop();
        }

        /// <summary>
        /// Runs the active value setter of a record or embedded record set for a trigger node.
        /// Every exception, including the definition errors thrown here, is logged with the node
        /// path and rethrown only in test mode.
        /// </summary>
        protected void DoSetActiveValueSetter(INode triggerNode)
        {
            INode theSet = this;
            try
            {
                bool runConstraint = true;
                ConsMethodInfo constraint = ActiveValueSetterOf(theSet);
                if (constraint != null)
                {
                    // A record set whose type is anything other than EmbeddedSet may not carry an
                    // active value setter.
                    if ((theSet is IRecSet) && ((theSet as IRecSet).RecSetType != SetType.EmbeddedSet))
                    {
                        throw new LegacyCommonException(CommonErrorCode.ConsDefinitionError, "[ConsChecking: BC2009: Active value setter could be on embedded set only");
                    }
                    if (CheckActiveValueSetterConstraintBeforeRunning(constraint, triggerNode))
                    {
                        runConstraint = CallConstraint(theSet, triggerNode);
                    }

                    // runConstraint starts true, so this check also runs when the trigger test
                    // returned false. If after that the setter has no trigger nodes registered, it
                    // is treated as a setter that does nothing and reported.
                    if (runConstraint)
                    {
                        //it is just one condition to trigger value setter
                        // when the set is created and loaded from scratch.
                        //but one value setter could have multiple return points.
                        if ((vtDependList == null) || (!vtDependList.HasNode))
                        {
                            throw new LegacyCommonException(CommonErrorCode.ConsDefinitionError, FormattableString.Invariant($" [ConsChecking - BC3006] Method={constraint}  value setter do nothing,  M1: Add Pos, M2: Check if internal set, M3: Error "));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = FormattableString.Invariant($"{FullPath}: BC2014, Passive ValueSetter error. {ex.Message}");
                LegacyCommonException lcex = new LegacyCommonException(CommonErrorCode.BLConstraint, message, ex);
                BlLogManager.GetLogger("Core_Logger").Error(lcex);
                if (_documentBase.IsTestMode)
                {
                    throw lcex;
                }
            }
        }

        // Records and record sets both carry an active value setter.
        private static ConsMethodInfo ActiveValueSetterOf(INode set)
        {
            return (set as IRecSet)?.ConActiveValueSetter ?? (set as INodeSet)?.ConActiveValueSetter;
        }

        /// <summary>
        /// Drops the registered trigger nodes when the setter declares no trigger names, so the run
        /// can register afresh what it reads. The trigger node is passed to the constraint as its
        /// extra parameter and the returned value is thrown away.
        /// </summary>
        private bool CallConstraint(INode set, INode triggerNode)
        {
            ConsMethodInfo cons = ActiveValueSetterOf(set);

            // Clean the dependency cache if constraint has empty trigger field name data. 
            if (vtDependList != null)
            {
                if (cons?.TriggerNames == null)
                {
                    vtDependList.Clear();
                }
            }

            object result = null;
            return CallConstraint(cons, "ActiveValueSetter", ref result, new object[] { triggerNode }, ConstraintLevel.CTR_UPDATE);
        }

        /// <summary>
        /// Clears the trigger list before the field's passive value setter runs, so while the
        /// setter runs AddDepInternal records only the nodes it reads now. If the setter ran but
        /// recorded nothing, a node that is not virtual or radio-specific goes through a check on
        /// forcing a setter based on its own value. Errors are logged and rethrown only in test
        /// mode.
        /// </summary>
        private void DoFieldPassiveSetValue()
        {

            try
            {
                ConsMethodInfo constraint = (this as IField).ConPassiveValueSetter;
                if (constraint != null)
                {
                    if (vtDependList != null)
                    {
                        vtDependList.Clear();
                    }

                    object result = null;
                    if (CallConstraint(constraint, "PassiveValueSetter", ref result))
                    {
                        //it is just one condition to trigger value setter
                        // when the set is created and loaded from scratch.
                        //but one value setter could have multiple return points.
                        if ((this.vtDependList == null) || (!this.vtDependList.HasNode))
                        {
                            //Bug#543105: PotentialSister only cons is removed in WI1 tagging
                            //In ReCPS load, this constraint is executed out of NotifyObserverOfConsChange, this case shall be allowed.
                            if (!this.IsVirtualOrRadioSpecific)
                            {
                                //[Bug 500029]: In ReCPS load, this constraint is executed out of NotifyObserverOfConsChange, this case shall be allowed.
                                ConManager.ConsChecking.CheckIfAllowForceValueSetterBaseOnSelfValueOnly(constraint, this);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(FormattableString.Invariant($"{FullPath}: Passive ValueSetter this value setter error."));
                LegacyCommonException lcex = new LegacyCommonException(CommonErrorCode.PassiveValueSetterError, message, ex);
                BlLogManager.GetLogger("Core_Logger").Error(lcex);
                if (_documentBase.IsTestMode)
                {
                    throw lcex;
                }
            }
        }

        /// <summary>
        /// Without a trigger the setter runs on the node's first validation and always in
        /// SetupDependency mode. With a trigger it runs only when the trigger is in vtDependList,
        /// with one exclusion that drops the trigger outright.
        /// </summary>
        private bool ShallRunValueSetterDuringValidateCheck(INode trigger)
        {
            if (trigger == null)
            {
                if (!readyForEdit)
                {
                    readyForEdit = true;
                    return true;
                }

                // for bug#496077: ConValidAll constraint should be ran always
                if (_blDocument.OperationMode == OperationMode.SetupDependency)
                {
                    return true;
                }

                return false;
            }

            BLNode thisTrigger = trigger as BLNode;
            // For a normal node, a trigger in another top record is ignored when that trigger
            // belongs to a shareable top set and the document's product line is not Agnostic. A
            // Radio-type record set as trigger is exempt from this rule.
            if (!IsVirtualOrRadioSpecific)
            {
                if (thisTrigger.TopRecord != TopRecord)
                {
                    //for bug 33946
                    //a value setter couldn't be triggered by a PLV and CPV depended field 
                    if (!((thisTrigger is BLRecSet) &&
                         ((thisTrigger as BLRecSet).RecSetType == SetType.Radio)))
                    {
                        if (thisTrigger.TopRecSet.IsShareableSet)
                        {
                            if (_documentBase.ProductLine != ProductFamily.Agnostic)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            if (IfTriggerInValueSetterDepNode(trigger as BLNode))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Entry point for checking one node: default nodes must not be validated, deleted nodes
        /// are skipped, and a node already in validation is not entered again.
        /// </summary>
        internal void ValidCheck()
        {
            // there will be a default field called Description() under every record
            if (IsDefaultNode)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongOperation, "Document  Error");
            }

            if (this.IsDeleted)
            {
                return;
            }

            if (!isValidating)
            {
                // The normal case is that no value setter will be executed if it is the entry 
                // of the constraints checking. However, in the case that invalidatAll is called and there is a ConvalidAll defined,
                // the check will goes to here, and the valuesetter is executed, no need to care whether it's trigger node is itself.
                // this unnormal case only exist for a field.

                // Judge if it's not a proxy node and lacks default update execution
                if (!(this is BLProxyNode) && ConValidAll != null)
                {
                    (RecSet as BLRecSet).ValidateProxyFieldUponEdit(null);
                }

                BeginValidating();
                ValidateNode();
            }
        }

        /// <summary>
        /// Order matters: the value setter runs first, and if it changed the value this pass ends
        /// with validity unchanged. Validity is then the AND of the internal and external checks,
        /// stored and turned into an error message. EndValidating always runs, even after an
        /// exception.
        /// </summary>
        private void ValidateNode()
        {
            try
            {
                ValidCheck_RunValueSetter();

                //Indicating the value is changed by the value setter, and new check is issued
                if (IsValueChangedDuringValueSetter)
                {
                    return;
                }

                bool old = validateStatus;
                bool curProcess = true;
                bool byInternal = false;
                // List and ref fields run internal checks first and skip external ones when
                // internal fails. Other nodes run external first. byInternal is true when the
                // internal check failed for list and ref fields, and for other nodes whenever the
                // internal check was reached.
                if (this is IListField || this is IRefField)
                {
                    //The internal should be checked first, then the external(comparing) cons can run. This is a mechanism requested by ListField algorhthm
                    curProcess = ValidateConsInternal(this);
                    if (curProcess)
                    {
                        curProcess = ValidateConsExternal(this);
                    }
                    else
                    {
                        byInternal = true;
                    }
                }
                else
                {
                    curProcess = ValidateConsExternal(this);
                    if (curProcess)
                    {
                        byInternal = true;
                        curProcess = ValidateConsInternal(this);
                    }
                }

                validateStatus = curProcess;

                RecordValidMessage(old, byInternal);
            }
            catch (Exception ex)
            {
                string message = FormattableString.Invariant($"BC3000, Validate error for {FullPath}.");
                LegacyCommonException lcex = new LegacyCommonException(CommonErrorCode.EXCEPTION_IN_DOCUMENT_OPERATION, message, ex);
                BlLogManager.GetLogger("Core_Logger").Error(lcex);
                if (_documentBase.IsTestMode)
                {
                    throw lcex;
                }
            }
            finally
            {
                EndValidating();
            }
        }

        /// <summary>
        /// Turns the validation result into the node's error state. An invalid node must have a
        /// pending error, which becomes the committed one; a valid node drops both errors. When
        /// undo tracking is on, a change of validity or of error is recorded with the old values.
        /// </summary>
        internal void RecordValidMessage(bool oldValidate, bool byInternal)
        {
            CPSMessage oldInvalidError = _blInvalidError;
            CPSMessage oldTempInvalidError = _tempInvalidError;
            if (validateStatus == false)
            {
                // A node found invalid without an error code is logged and, outside
                // SetupDependency mode, throws. ValidateNode catches it and rethrows only in test
                // mode.
                if (_tempInvalidError == null)
                {
                    string message = FormattableString.Invariant($"[Error Code Checking CA2038],   Node invalid but without Error Code {FullRelPath} by internal: {byInternal}");
                    LegacyCommonException lex = new LegacyCommonException(CommonErrorCode.MissingErrorCode, message);
                    BlLogManager.GetLogger("Core_Logger").Error(lex);
                    //temp change to non-error in setup dependency mode
                    if (this.DocOperationMode != OperationMode.SetupDependency)
                    {
#pragma warning disable 618
                        throw lex;
#pragma warning restore 618
                    }
                }

                _blInvalidError = _tempInvalidError;
            }
            else
            {
                CleanInvalidError();
            }

            if (this.MarkForUndo)
            {
                // The undo record is written when validity changed, or when the committed and
                // pending errors from before the call were not the same object.
                if ((oldValidate != validateStatus) || (!ReferenceEquals(oldInvalidError, oldTempInvalidError)))
                {
                    _documentHelper.RecordValidValue(this, oldValidate, validateStatus, oldInvalidError, oldTempInvalidError);
                }
            }
        }

        /// <summary>
        /// Picks the value setter that fits the node kind: passive for fields, active for record
        /// sets and records. While the constraint manager validates its own node, only record sets
        /// may run a setter.
        /// </summary>
        private void ValidCheck_RunValueSetter()
        {
            ConstraintManager manager = ConManager;
            // if the consManager is Valid checking mode and the node is not IRecSet, no value setter can be executed.
            // Only the recset value setter should be executed in the Valid checking mode.
            if (manager.IsSelfValidating && !(this is IRecSet))
            {
                return;
            }

            if (ShallRunValueSetterDuringValidateCheck(manager.CurTriggerNode))
            {
                if (this is IField)
                {
                    if ((this as IField).ConPassiveValueSetter != null)
                    {
                        DoFieldPassiveSetValue();
                    }

                    return;
                }

                if (this is IRecSet)
                {
                    if ((this as IRecSet).ConActiveValueSetter != null)
                    {
                        DoSetActiveValueSetter(manager.CurTriggerNode);
                    }

                    return;
                }

                if (this is IRecord)
                {
                    if ((this as IRecord).ConActiveValueSetter != null)
                    {
                        DoSetActiveValueSetter(manager.CurTriggerNode);
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Marks the start of a validation pass and clears the value-changed flag. With user input
        /// logging on, the pass is logged in a code-like form with the enclosing set name, or Root.
        /// </summary>
        private void BeginValidating()
        {
            if (_documentBase.LogUserInput)
            {
                string recset = RecSet != null ? RecSet.Name : "Root";
                BlLogManager.GetLogger("Core_Logger").Warn(FormattableString.Invariant($"<Code> Begin Validate(\"{recset}.{Name}\"); </Code>"));
            }

            isValidating = true;
            IsValueChangedDuringValueSetter = false;
        }

        private void EndValidating()
        {
            isValidating = false;
            IsValueChangedDuringValueSetter = false;
        }

        /// <summary>
        /// Can only be called while a constraint is running, when the node read during that run is
        /// the one that registers a dependency. A null dependent throws and a node depending on
        /// itself is ignored.
        /// </summary>
        internal void AddDependency(BLNode dep)
        {
            if (dep == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongOperation, "Document error when add Dependency");
            }

            if (!IsNodesValidatingOngoing)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongOperation, "Document error when add  dpendency #2");
            }

            if (dep == this)
            {
                return;
            }

            AddDepInternal(dep);
        }

        /// <summary>
        /// Records that dep must be checked again when this node changes. When the running
        /// constraint is a value setter, this node is also added to dep's vtDependList, so a later
        /// change here can fire that setter.
        /// </summary>
        internal void AddDepInternal(BLNode dep)
        {
            string consProperty = ConManager.LastConsMethodInfoCheckProperty;
            if ((consProperty == "PassiveValueSetter") || (consProperty == "ActiveValueSetter"))
            {
                dep.AddValueSetterSensitiveNode(this);
            }

            if (dependList == null)
            {
                dependList = new BLNodeList();
            }

            lock (dependList)
            {
                dependList.AddNode(dep);
            }
        }

        /// <summary>
        /// Ignores empty names and the node's own name, and adds each name only once.
        /// </summary>
        internal void AddRefreshDependency(string dependentFieldName)
        {
            if (string.IsNullOrEmpty(dependentFieldName) || dependentFieldName == Name)
            {
                return;
            }

            if (refreshDependList == null)
            {
                refreshDependList = new List<string>();
            }

            if (refreshDependList.Contains(dependentFieldName))
            {
                return;
            }

            lock (refreshDependList)
            {
                refreshDependList.Add(dependentFieldName);
            }
        }

        /// <summary>
        /// Creates the list on first use; whether repeats are stored depends on BLNodeList.AddNode.
        /// </summary>
        public void AddValueSetterSensitiveNode(BLNode triggerNode)
        {
            if (vtDependList == null)
            {
                vtDependList = new BLNodeList();
            }

            lock (this.vtDependList)
            {
                this.vtDependList.AddNode(triggerNode);
            }
        }

        public bool IfTriggerInValueSetterDepNode(INode depNode)
        {
            if (vtDependList == null)
            {
                return false;
            }

            return vtDependList.Contain(depNode as BLNode);
        }

        /// <summary>
        /// Asks the constraint manager to schedule a valid check of each dependent, naming this
        /// node as the trigger. The list is locked while it is walked.
        /// </summary>
        internal void TriggerDependency()
        {
            ConstraintManager manager = ConManager;
            if (dependList == null || manager == null)
            {
                return;
            }

            lock (dependList)
            {
                foreach (BLNode item in dependList)
                {
                    manager.WillValidCheck(item, this);
                }
            }
        }

        public void ClearDependency()
        {
            if (dependList == null)
            {
                return;
            }

            lock (dependList)
            {
                dependList = null;
            }
        }

        public void DisableDepReg()
        {
            ConManager.DisableDepReg();
        }

        public void EnableDepReg()
        {
            ConManager.EnableDepReg();
        }

        internal bool IsDisableDepReg => ConManager.IsDisableDepReg;

        /// <summary>
        /// Returns a copy taken under the lock, or a new empty list, so callers can change the
        /// result without touching the node.
        /// </summary>
        public List<INode> DependList
        {
            get
            {
                if (dependList == null)
                {
                    return new List<INode>();
                }

                lock (dependList)
                {
                    return new List<INode>(dependList);
                }
            }
        }

        public List<string> RefreshDependList
        {
            get
            {
                if (refreshDependList == null)
                {
                    return new List<string>();
                }

                lock (refreshDependList)
                {
                    return new List<string>(refreshDependList);
                }
            }
        }

        internal BLNode CurrentValidatingObj
        {
            get
            {
                if (_documentBase == null)
                {
                    return null;
                }

                return _documentHelper.ConstraintManager.CurrentObj;
            }
        }

        /// <summary>
        /// False when there is no document or no constraint manager; otherwise true while the
        /// manager is running a constraint.
        /// </summary>
        internal bool IsNodesValidatingOngoing
        {
            get
            {
                if (_documentBase == null)
                {
                    return false;
                }

                if (_documentHelper.ConstraintManager == null)
                {
                    return false;
                }

                return _documentHelper.ConstraintManager.IsConstraintRunning;
            }
        }

        /// <summary>
        /// Without a document there is nothing to check; otherwise the whole document's constraint
        /// manager runs its pending checks, not just this node's.
        /// </summary>
        internal void CheckConstraints()
        {
            //UI tab, when MW is creating ConValidAll is called before document construction finished.
            if (_documentBase == null)
            {
                return;
            }

            _documentHelper.ConstraintManager.CheckConstraints();
        }

        public ConsMethodInfo ConValidAll
        {
            get { return RetrieveSingleConsMethodInfo("ValidAll"); }
        }

        /// <summary>
        /// Links a node that has a ValidAll constraint into its enclosing set as a proxy field,
        /// keyed by the node name, or by "Record" for records. This must run before ValidCheck uses
        /// the proxy.
        /// </summary>
        public void ValidateAllCons_Initialize()
        {
            // This one should be ran firstly in IRecSet level.
            // It has been built to LINK MVO related set into BL tree.
            if (ConValidAll != null)
            {
                string proxyType = Name;
                if (this is IRecord)
                {
                    proxyType = "Record";
                }

                //intially from scratch:
                //1 .Add this node into Proxy List.(Only done in above step). Which one the set and proxy type?
                //2. Avoid the reentry logic for onebyone CPS2 mode.
                //3. Only necessary for recsets not record level.
                (RecSet as BLRecSet).AddProxyFieldIntoStructure(_blNodeInternal, proxyType);
            }
        }

        /// <summary>
        /// The constraint checker decides first whether registering is allowed here; the
        /// registration itself is done by subclasses that override RegisterForChangeInternal.
        /// </summary>
        public void RegisterChangeNotifier()
        {
            ConManager.ConsChecking.CheckIfAllowToRegisterForChange(this);
            RegisterForChangeInternal();
        }

        public virtual void RegisterForChangeInternal()
        {
        }

        /// <summary>
        /// Get invalid error
        /// </summary>
        public CPSMessage InvalidError
        {
            // For a node not valid in the UI, the UI error wins over the BL error, and with
            // neither a generic unknown-invalid error is made. A valid node has no error.
            get
            {
                if (!UIValid)
                {
                    if (_uiInvalidError != null)
                    {
                        return _uiInvalidError;
                    }

                    if (_blInvalidError != null)
                    {
                        return _blInvalidError;
                    }

                    return new CPSMessage(this, MessageLevel.Error, CPSErrorCodes.UNKNOWN_INVALID_ERROR);
                }

                return null;
            }

            internal set { _blInvalidError = value; }
        }

        /// <summary>
        /// Send error and warning message
        /// </summary>
        public void SendInvalidError(CPSErrorCodes errorCodeID, params string[] parameters)
        {
            MessageLevel errLevel = MessageLevel.Error;
            if (!Document.IsCurConfiguationWiMVO && IsPotentialMVOInapplicable)
            {
                errLevel = MessageLevel.Warning;
            }

            CPSMessage error = new CPSMessage(this, errLevel, errorCodeID, parameters);
            _tempInvalidError = error;
        }

        public void SendInvalidError(CPSErrorCodes errorCodeID)
        {
            MessageLevel errLevel = MessageLevel.Error;
            if (!Document.IsCurConfiguationWiMVO && IsPotentialMVOInapplicable)
            {
                errLevel = MessageLevel.Warning;
            }

            CPSMessage error = new CPSMessage(this, errLevel, errorCodeID);
            _tempInvalidError = error;
        }

        /// <summary>
        /// Always an error, marked internal, held as pending.
        /// </summary>
        protected void SetInvalidErrorInternal(CPSErrorCodes errorCodeID, string[] parameters = null)
        {
            CPSMessage error = null;
            if (parameters == null)
            {
                error = new CPSMessage(this, MessageLevel.Error, errorCodeID);
            }
            else
            {
                error = new CPSMessage(this, MessageLevel.Error, errorCodeID, parameters);
            }

            error.IsInternalError = true;
            _tempInvalidError = error;
        }

        /// <summary>
        /// Internal error for sets; with checkMVO set it is lowered to a warning whenever the
        /// current configuration is not MVO, whatever the node's own MVO state.
        /// </summary>
        protected void SetInvalidErrorForSetInternal(CPSErrorCodes errorCodeID, bool checkMVO, string[] parameters = null)
        {
            CPSMessage error = null;
            MessageLevel errLevel = MessageLevel.Error;
            //To reduce the production defect, the demoteError will be done only for CPS2 resident node.
            //For bug 74374 and Bug 78161

            if (checkMVO && !Document.IsCurConfiguationWiMVO)
            {
                errLevel = MessageLevel.Warning;
            }

            if (parameters == null)
            {
                error = new CPSMessage(this, errLevel, errorCodeID);
            }
            else
            {
                error = new CPSMessage(this, errLevel, errorCodeID, parameters);
            }

            error.IsInternalError = true;
            _tempInvalidError = error;
        }

        /// <summary>
        /// Clear Invalid error
        /// </summary>
        public void CleanInvalidError()
        {
            if (this.isValidating)
            {
                _blInvalidError = null;
                _tempInvalidError = null;
            }
        }

        /// <summary>
        /// The constraint checker may refuse the message for the running constraint; otherwise the
        /// message goes to the document, and is dropped when there is none.
        /// </summary>
        public void PostVolatileMessage(MessageLevel msgLevel, CPSErrorCodes msgCode)
        {
            // It should filter all the messages, including of the message posted from constraints and core.
            ConstraintManager manager = ConManager;
            manager.ConsChecking.CheckIfAllowToSendWarningMessage(this, manager.LastConsMethodInfo, manager.LastConsMethodInfoCheckProperty);
            CPSMessage message = new CPSMessage(this, msgLevel, msgCode);
            if (_documentBase != null)
            {
                _documentHelper.PostVolatileMessage(this, message);
            }
        }

        public void PostVolatileMessageWithParams(MessageLevel msgLevel, CPSErrorCodes msgCode, string[] parameters)
        {
            //If app error similar as string parse fail, no need to catch this app error, if it is CPS error, it should be fixed!!
            CPSMessage message = null;
            // It should filter all the messages, including of the message posted from constraints and core.
            ConstraintManager manager = ConManager;
            manager.ConsChecking.CheckIfAllowToSendWarningMessage(this, manager.LastConsMethodInfo, manager.LastConsMethodInfoCheckProperty);
            if (parameters == null)
            {
                message = new CPSMessage(this, msgLevel, msgCode);
            }
            else
            {
                message = new CPSMessage(this, msgLevel, msgCode, parameters);
            }

            if (_documentBase != null)
            {
                _documentHelper.PostVolatileMessage(this, message);
            }
        }

        public void RegisterConcreteMessage(MessageLevel msgLevel, CPSErrorCodes msgCode)
        {
            // It should filter all the messages, including of the message posted from constraints and core.
            ConstraintManager manager = ConManager;
            manager.ConsChecking.CheckIfAllowToSendWarningMessage(this, manager.LastConsMethodInfo, manager.LastConsMethodInfoCheckProperty);
            CPSMessage message = new CPSMessage(this, msgLevel, msgCode);
            if (_documentBase != null)
            {
                _documentHelper.RegisterConcreteMessage(this, message);
            }
        }

        public void UnRegisterConcreteMessage()
        {
            // It should filter all the messages, including of the message posted from constraints and core.
            ConstraintManager manager = ConManager;
            manager.ConsChecking.CheckIfAllowToSendWarningMessage(this, manager.LastConsMethodInfo, manager.LastConsMethodInfoCheckProperty);
            if (_documentBase != null)
            {
                _documentHelper.UnRegisterConcreteMessage(this);
            }
        }

        /// <summary>
        /// Throws instead of returning null when the node does not have the requested type.
        /// </summary>
        public TNode Cast<TNode>() where TNode : class, INode
        {
            TNode castNode = this as TNode;
            if (castNode == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongParameter, FormattableString.Invariant($"{FullName} cannot be casted as {nameof(TNode)}"));
            }

            return castNode;
        }

        /// <summary>
        /// Gets the sibling node of the same type.
        /// </summary>
        public INode GetSibling(string name)
        {
            return parent?.GetChild(name);
        }

        /// <summary>
        /// Gets the sibling node of the specified type.
        /// </summary>
        public T GetSibling<T>(string name) where T : class, INode
        {
            return GetSibling(name) as T;
        }

        /// <summary>
        /// Gets a non-null sibling node.
        /// </summary>
        public INode GetSiblingNotNull(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new LegacyCommonException(CommonErrorCode.OutOfRange, "name");
            }

            if (parent == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullObj, "parent");
            }

            INode sibling = parent.GetChild(name);
            if (sibling == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongParameter,
                    FormattableString.Invariant($"{name} doesn't exist in {FullPath}"));
            }

            return sibling;
        }

        /// <summary>
        /// Gets the sibling node of the specified type.
        /// </summary>
        public TNode GetSiblingNotNull<TNode>(string name) where TNode : class, INode
        {
            TNode sibling = GetSiblingNotNull(name) as TNode;
            if (sibling == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongParameter,
                    FormattableString.Invariant($"{name} cannot be casted as {nameof(TNode)}"));
            }

            return sibling;
        }

        /// <summary>
        /// Returns "/" for the root and for the CPS3 configuration record, and otherwise builds a
        /// path that also stops at the configuration record, so nodes under it get paths relative
        /// to it.
        /// </summary>
        public string FullRelPath
        {
            get
            {
                if (IsConfigurationNode() || IsTheRootNode())
                {
                    return '/'.ToString();
                }

                StringBuilder builder = new StringBuilder();
                BuildFullUsedName(builder);
                return builder.ToString();
            }
        }

        /// <summary>
        /// Reading the full name is subject to the constraint access check before the path is
        /// built.
        /// </summary>
        public string FullName
        {
            get
            {
                ConManager.ConsChecking.checkIfAccessFromConsMethod(this, ConManager.checkNode, ConManager.LastConsMethodInfo, "FullName");
                return FullPath;
            }
        }

        /// <summary>
        /// Builds the path from the document root down, each level appending its own part; the root
        /// alone is "/".
        /// </summary>
        public string FullPath
        {
            get
            {
                if (IsTheRootNode())
                {
                    return '/'.ToString();
                }

                StringBuilder builder = new StringBuilder();
                BuildFullName(builder);
                return builder.ToString();
            }
        }

        /// <summary>
        /// Recurses to the root first, then appends this node's part, so parts come out top-down. A
        /// null parent is logged before the recursive call.
        /// </summary>
        protected void BuildFullName(StringBuilder name)
        {
            if (!IsTheRootNode())
            {
                if (parent == null)
                {
                    BlLogManager.GetLogger("Core_Logger").Warn("[DocChecking - Name]", "The document is null, but it will access full document");
                }

                parent.BuildFullName(name);
                AppendMyNamePart(name);
            }
        }

        /// <summary>
        /// Same recursion as BuildFullName, but stops at the configuration record as well as at the
        /// root.
        /// </summary>
        protected void BuildFullUsedName(StringBuilder builder)
        {
            if (!IsConfigurationNode() && !IsTheRootNode())
            {
                if (parent == null)
                {
                    BlLogManager.GetLogger("Core_Logger").Warn("[DocChecking - UserName]", "The document is null, but it will access full document");
                }

                parent.BuildFullUsedName(builder);
                AppendMyNamePart(builder);
            }
        }

        public IRecSet GetSet(string path)
        {
            return GetNode(path) as IRecSet;
        }

        public IField GetField(string path)
        {
            return GetNode(path) as IField;
        }

        public T GetField<T>(string path) where T : class, IField
        {
            return GetNode(path) as T;
        }

        public IRecSet GetSetNotNull(string path)
        {
            IRecSet set = GetNode(path) as IRecSet;
            if (set == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongParameter,
                    FormattableString.Invariant($"{path} cannot be casted as {nameof(IRecSet)}"));
            }

            return set;
        }

        public IField GetFieldNotNull(string path)
        {
            return GetFieldNotNull<IField>(path);
        }

        public TNode GetFieldNotNull<TNode>(string path) where TNode : class, IField
        {
            TNode field = GetNode(path) as TNode;
            if (field == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WrongParameter,
                    FormattableString.Invariant($"{path} cannot be casted as {nameof(TNode)}"));
            }

            return field;
        }

        public INode GetFirstConfigNode()
        {
            return _documentHelper.CurConfiguration;
        }

        /// <summary>
        /// Resolves a path by segments: absolute paths start at the document root, relative ones at
        /// this node. A path with no segments resolves to the root only when it is "/" (after
        /// trimming) and otherwise to null.
        /// </summary>
        public INode GetNode(string path)
        {
            Queue<string> nextPaths = SplitPath(path);
            if (nextPaths.Count == 0)
            {
                if (path.Trim() == '/'.ToString())
                {
                    return GetTheRoot();
                }

                return null;
            }

            if (PathUtil.IsAbsPath(path))
            {
                return GetTheRoot().GoToNextNode(nextPaths);
            }
            else
            {
                return GoToNextNode(nextPaths);
            }
        }

        /// <summary>
        /// Follows the remaining segments and returns the last node only when it is a record set.
        /// </summary>
        private IRecSet GetNextPathforRecSet(Queue<string> paths)
        {
            BLNode node = this.GetNextPathNode(paths);
            if (node == null)
            {
                return null;
            }

            if (paths.Count == 0)
            {
                return node as IRecSet;
            }
            else
            {
                return node.GetNextPathforRecSet(paths);
            }
        }

        /// <summary>
        /// Takes one segment from the queue: ".." moves to the parent, "." stays, and any other
        /// name is looked up among the children.
        /// </summary>
        private BLNode GetNextPathNode(Queue<string> paths)
        {
            string nextPath = paths.Dequeue();
            BLNode node = this;
            switch (nextPath)
            {
                case "..":
                    node = parent;
                    break;

                case ".":
                    break;

                default:

                    node = node.GoToNextNodeByName(nextPath);
                    break;
            }

            return node;
        }

        /// <summary>
        /// Follows segments one at a time and returns null as soon as a step finds nothing; the
        /// base GoToNextNodeByName always returns null, so only subclasses can step down.
        /// </summary>
        private BLNode GoToNextNode(Queue<string> paths)
        {
            string nextPath = paths.Dequeue();
            BLNode node = this;
            switch (nextPath)
            {
                case "..":
                    node = parent;
                    break;

                case ".":
                    break;

                default:

                    node = node.GoToNextNodeByName(nextPath);
                    break;
            }

            if (node == null)
            {
                return null;
            }

            if (paths.Count == 0)
            {
                return node;
            }
            else
            {
                return node.GoToNextNode(paths);
            }
        }

        /// <summary>
        /// Splits on '/', '[' and ']', skipping empty pieces. For example "/Radios[0]/Name" gives
        /// the queue Radios, 0, Name, and "/" gives an empty queue.
        /// </summary>
        public static Queue<string> SplitPath(string path)
        {
            Queue<string> nextPaths = new Queue<string>();

            int curIndex = 0;
            int tempIndex = 0;
            foreach (char j in path)
            {
                switch (j)
                {
                    case '/':
                    case '[':
                    case ']':
                        if (tempIndex != curIndex)
                        {
                            nextPaths.Enqueue(path.Substring(tempIndex, curIndex - tempIndex));
                        }

                        curIndex++;
                        tempIndex = curIndex;
                        break;

                    default:
                        curIndex++;
                        break;
                }
            }

            if (tempIndex != curIndex)
            {
                nextPaths.Enqueue(path.Substring(tempIndex, curIndex - tempIndex));
            }

            return nextPaths;
        }

        public string Name
        {
            get { return _blNodeInternal.Name; }
            set { _blNodeInternal.Name = value; }
        }

        public string UIName
        {
            get { return _blNodeInternal.UIName; }
            set { _blNodeInternal.UIName = value; }
        }

        public bool Applicable
        {
            // A tiered-out node or one not used in the current document is never applicable. A
            // field's weak-type constraint runs first and its result is inverted. Only when that
            // leaves true do the Applicable constraints run, joined by AND. If any constraint ran,
            // its result wins; otherwise the stored flag is returned.
            get
            {
                if (TieredOut)
                {
                    return false;
                }

                if (!IsCurDocumentUsed)
                {
                    return false;
                }

                //Retrieve weak type constraint firstly, no any function will go here if it has weak constraint
                bool weakTypeCon = false;
                bool returnAppliable = true;
                if (this is IField)
                {
                    bool weakTypeAppliable = false;
                    // The weak-type result is inverted: a weak constraint returning true makes the
                    // node not applicable and skips the Applicable constraints.
                    if ((this as IFieldHelper).CallWeakTypeConsIfHas(ref weakTypeAppliable))
                    {
                        weakTypeCon = true;
                        returnAppliable = !weakTypeAppliable;
                    }
                }

                if (returnAppliable)
                {
                    IReadOnlyList<ConsMethodInfo> constraintLst = ConApplicable;
                    if (constraintLst.Count > 0)
                    {
                        if (CallConstraintSetPerAndRelationship(constraintLst, "Applicable", ref returnAppliable))
                        {
                            weakTypeCon = true;
                        }
                    }
                }

                // if the setter is not invoked, return the default setter value.
                if (weakTypeCon)
                {
                    return returnAppliable;
                }

                return _blNodeInternal.Applicable;
            }

            set { _blNodeInternal.Applicable = value; }
        }

        public bool IsVirtualOrRadioSpecific => IsVirtual || IsRadioSpecific;


        public bool IsVirtual
        {
            get
            {
                // A record set is also virtual when its nature type is VirtualSet, even if the
                // stored flag is false.
                if (this is IRecSet)
                {
                    return _blNodeInternal.IsVirtual ||
                        (this as IRecSet).RecSetNatureType == NatureType.VirtualSet;
                }

                return _blNodeInternal.IsVirtual;
            }

            set { _blNodeInternal.IsVirtual = value; }
        }

        public bool IsRadioSpecific
        {
            get { return _blNodeInternal.IsRadioSpecific; }
            set { _blNodeInternal.IsRadioSpecific = value; }
        }

        public ProductFamily ResideProductFamily
        {
            get { return _blNodeInternal.UsedProductFamily; }
            set { _blNodeInternal.UsedProductFamily = value; }
        }

        /// <summary>
        /// True when the node is tiered out itself or inherits tiered-out status from its record
        /// set.
        /// </summary>
        public bool IsTieredOutFromTopSet
        {
            [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
                Justification = "Semantically these are not properties at all.")]
            get { return TieredOut || PropertyUtility.GetTieredOutPropertyFromRecSet(this); }
        }

        [Constraint("Applicable")]
        public IReadOnlyList<ConsMethodInfo> ConApplicable
        {
            get { return RetrieveMulitpleConsMethodInfo("Applicable"); }
        }

        [Constraint("PackPBAUsed")]
        public ConsMethodInfo ConPackPBAUsed
        {
            get
            {
                return
                    RetrieveSingleConsMethodFromMultiplePerDataContext("PackPBAUsed");
            }
        }

        [Constraint("Visible")]
        public IReadOnlyList<ConsMethodInfo> ConVisible
        {
            get { return RetrieveMulitpleConsMethodInfo("Visible"); }
        }

        [Constraint("Valid")]
        public IReadOnlyList<ConsMethodInfo> ConValid
        {
            get { return RetrieveMulitpleConsMethodInfo("Valid"); }
        }

        /// <summary>
        /// True when any raw Applicable constraint, before position and version filtering, makes
        /// the node's applicability vary between MVO configurations.
        /// </summary>
        internal bool CheckIfHasMVOApplicableCons()
        {
            IReadOnlyList<ConsMethodInfo> constraints = _blNodeInternal.GetConsMethods("Applicable");
            if ((constraints == null) || (constraints.Count == 0))
            {
                return false;
            }

            return constraints.Any(mi => CheckIfHasMVOApplicableConsPerMethod(mi));
        }

        /// <summary>
        /// A constraint counts when its level is at least ExternalAllowedWithinRec, when a version
        /// section depends on the CP version, or in CPS2 when a section names a product other than
        /// Common and other than the node's family with the Apex bit cleared.
        /// </summary>
        private bool CheckIfHasMVOApplicableConsPerMethod(ConsMethodInfo mi)
        {
            if (mi.ConstraintLevel >= ConstraintLevel.ExternalAllowedWithinRec)
            {
                return true;
            }

            if ((mi.LstProductCPVersion != null) && (mi.LstProductCPVersion.Count > 0))
            {
                foreach (ProductCPVersionSection item in mi.LstProductCPVersion)
                {
                    if (item.IsCPVersionSensitive)
                    {
                        return true;
                    }

                    if ((Document.DocMode == DocMode.CPS2) &&
                        (item.Product != ProductFamily.Common) && (item.Product != (ResideProductFamily & (~ProductFamily.Apex))))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the constraints for a property that fit this node, sorted by level. Constraints
        /// for the node's record position replace generic ones, separately for intra-set and
        /// cross-set levels. For example, with generic intra A, position-2 intra B and generic
        /// external C, a node in record 2 gets B and C.
        /// </summary>
        public IReadOnlyList<ConsMethodInfo> RetrieveMulitpleConsMethodInfo(string attr)
        {
            if (_blNodeInternal.ConsData == null)
            {
                return emptyConsMethodInfos;
            }

            // Get the current Position
            int curPos = -1;
            // The record position comes from the parent record for a child node, from the node
            // itself for a record, and is -1 elsewhere, which matches only generic constraints.
            if (parent is IRecord)
            {
                curPos = (parent as BLRecord)._recNum;
            }
            else if (this is IRecord)
            {
                curPos = (this as BLRecord)._recNum;
            }

            IReadOnlyList<ConsMethodInfo> mis = _blNodeInternal.GetConsMethods(attr);
            if (mis == null || mis.Count == 0)
            {
                return emptyConsMethodInfos;
            }

            // currently always sort in coreconst, radioconst and bldcorecons
            // iterate all constraints of current range 
            mis = mis.Where(item => SelectedConstraintsFilter(item, curPos)).OrderBy(t => t.ConstraintLevel).ToList();

            // In order to check if the constraint is for Default node, we shall return the 
            // constraint list directly, otherwise there will be dead loop in the app start stage.
            if (IsDefaultNode)
            {
                return mis;
            }

            // logic:
            // to have only all possible constraints.
            //Start is to support the IlistField case which needs all sub level constraint is run firstly for validAll

            List<ConsMethodInfo> lst = mis.Where(item => item.RecordPos == curPos).ToList();
            if (lst.Count == 0)
            {
                return mis;
            }

            bool consAppeared = false;
            bool externalAppeared = false;
            foreach (ConsMethodInfo item in lst)
            {
                if (item.ConstraintLevel <= ConstraintLevel.IntraSETALLOWED)
                {
                    consAppeared = true;
                }
                else
                {
                    externalAppeared = true;
                }
            }

            // If no position-specific constraint is cross-set, the generic cross-set ones are
            // added, and the same for intra-set ones, so each group comes either from the position
            // or from the generic list.
            if (externalAppeared == false)
            {
                lst.AddRange(mis.Where(item => item.ConstraintLevel > ConstraintLevel.IntraSETALLOWED));
            }

            if (consAppeared == false)
            {
                lst.AddRange(mis.Where(item => item.ConstraintLevel <= ConstraintLevel.IntraSETALLOWED));
            }

            //For bug 15950: Potential back up single card:
            //Existing: SetLTELTE and SetLTELTEAfter shall be for this LTE Set in gen-P. However, due this defect, 
            //1 LTE set intra Gen-P is retrieve 2 SetLTELTE and SetLTELTEAfter. These are not what development and test want.
            //To fix this bug, it can't be fixed in constraint selection, it shall be selected level by level by priority.
            lst = lst.OrderBy(item => item.ConstraintLevel).ToList();
            return lst;
        }

        /// <summary>
        /// Keeps constraints that are generic or for this record position, that are enabled in the
        /// program mode and that fit the product line and version.
        /// </summary>
        private bool SelectedConstraintsFilter(ConsMethodInfo item, int curPos)
        {
            if ((item.RecordPos == -1) || (item.RecordPos == curPos))
            {
                if (IsConstraintEnabled(item))
                {
                    if (IfProductLineVersionAllowed(item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when none fit; more than one is a definition error except on default nodes,
        /// where the lowest-level one is returned.
        /// </summary>
        internal ConsMethodInfo RetrieveSingleConsMethodInfo(string attr)
        {
            IReadOnlyList<ConsMethodInfo> consMethods = RetrieveMulitpleConsMethodInfo(attr);
            if (consMethods.Count == 0)
            {
                return null;
            }

            if (consMethods.Count > 1)
            {
                if (this.IsDefaultNode == false)
                {
                    throw new LegacyCommonException(CommonErrorCode.ConsDefinitionError,
                        string.Format(CultureInfo.InvariantCulture, "[ConsChecking-BC1001] {0} attach {1} has multiple runtime constraints", FullRelPath, attr));
                }
            }

            return consMethods.First();
        }

        /// <summary>
        /// In order to mask the official records from Core's restriction, there is a variable called "readyForEdit"
        /// which is just used in Core. When the incoming node's name is the same as "Description", or the node's
        /// parent's name is the same as "Record", it shall be treated as the default node.
        /// </summary>
        public bool IsDefaultNode
        {
            // A record is the default node when it is its set's default record; a direct child of
            // that default record is a default node too. Both casts expect BLRecSet parents.
            get
            {
                if (this is IRecord)
                {
                    if (this == (parent as BLRecSet).DefRecord)
                    {
                        return true;
                    }

                    return false;
                }
                else if (parent is IRecord)
                {
                    if (parent == (RecSet as BLRecSet).DefRecord)
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        public IList<KeyValuePair<string, ConsMethodInfo>> ConsData
        {
            get { return _blNodeInternal.ConsData; }
            // Assigning constraint data also indexes it by property name and checks it, so a null
            // entry throws here.
            set
            {
                _blNodeInternal.ConsData = value;
                ValidateConsData();
            }
        }

        /// <summary>
        /// This function will check if exist null constraint data if exist null method info then throw
        /// exception
        /// </summary>
        private void ValidateConsData()
        {
            foreach (KeyValuePair<string, ConsMethodInfo> item in _blNodeInternal.ConsData)
            {
                // check if BLNode.ConsDataUpdate have null constraint data add by BlCpsInspectionLogic
                if (item.Key == null || item.Value == null)
                {
                    StringBuilder builder = new StringBuilder();

                    builder.AppendLine(FormattableString.Invariant($"{nameof(_blNodeInternal.Name)}: {_blNodeInternal.Name}. {nameof(_blNodeInternal.UIName)}: {_blNodeInternal.UIName}."));
                    builder.AppendLine(FormattableString.Invariant($"Constraints Count: {_blNodeInternal.ConsData.Count}"));
                    AppendAllConsDataInfo(builder);

                    throw new LegacyCommonException(CommonErrorCode.NullParameter, builder.ToString());
                }

                _blNodeInternal.GetOrCreateConsMethods(item.Key).Add(item.Value);
            }

            if (_blNodeInternal.ContainsConstraintsFor("PassiveValueSetter") ||
                _blNodeInternal.ContainsConstraintsFor("ActiveValueSetter"))
            {
                _blNodeInternal.BTriggerSensitive = true;
            }
        }
        /// <summary>
        /// Writes one numbered line per entry, printing "null" for missing keys or values.
        /// </summary>
        private void AppendAllConsDataInfo(StringBuilder message)
        {
            int i = 0;
            foreach (KeyValuePair<string, ConsMethodInfo> item in _blNodeInternal.ConsData)
            {
                string key = item.Key ?? "null";
                string value = item.Value?.ToString() ?? "null";
                message.AppendLine(FormattableString.Invariant($"[{i}]. {nameof(item.Key)}: {key}. {nameof(item.Value)}: {value}"));

                i++;
            }
        }

        public bool TriggerSensitive
        {
            get { return _blNodeInternal.BTriggerSensitive; }
        }

        public List<string> SensitiveSet
        {
            get { return _blNodeInternal.SenstiveDepSet; }
            set { _blNodeInternal.SenstiveDepSet = value; }
        }

        public bool PossibleFamilyTieredOut
        {
            get { return _blNodeInternal.PossibleFamilyTieredOut; }
            set { _blNodeInternal.PossibleFamilyTieredOut = value; }
        }

        public bool IsPotentialMVOStaticTieredOut
        {
            get { return _blNodeInternal.PossibleMVOStaticTieredOut; }
            set { _blNodeInternal.PossibleMVOStaticTieredOut = value; }
        }

        /// <summary>
        /// To help test and app levels to differentiate whether 
        /// this node shall have the MVO name
        /// </summary>
        public bool IsPotentialMVOInapplicable
        {
            get
            {
                return IsPotentialMVOStaticTieredOut || IsPotentialMVOConsInapplicable;
            }
        }

        /// <summary>
        /// Computed on each read from the Applicable constraints, not stored.
        /// </summary>
        public bool IsPotentialMVOConsInapplicable
        {
            get
            {
                return CheckIfHasMVOApplicableCons();
            }
        }

        public bool PossibleMVOTieredOutOnlyByOptions
        {
            get { return _blNodeInternal.PossibleMVOTieredOutOnlyByOptions; }
            set { _blNodeInternal.PossibleMVOTieredOutOnlyByOptions = value; }
        }

        public string OriginalVersion
        {
            get { return _blNodeInternal.OriginalVersion; }
            set { _blNodeInternal.OriginalVersion = value; }
        }

        /// <summary>
        /// Applicable to record selection.
        /// </summary>
        public bool IsCurDocumentUsed
        {
            // A node whose stored PackPBAUsed flag is false is never used. In CPS3 a PackPBAUsed
            // constraint decides when it actually runs; in every other case the node counts as
            // used.
            get
            {
                if (!_blNodeInternal.PackPBAUsed)
                {
                    return false;
                }

                ConsMethodInfo consPackPBAUsed = ConPackPBAUsed;
                if (consPackPBAUsed != null && Document.DocMode == DocMode.CPS3)
                {
                    //not use the interanl value any more. if empty it means set false. last Core set Constraint has value assignement.
                    bool returnPackPBAUsed = true;
                    if (CallConstraint(consPackPBAUsed, "PackPBAUsed", ref returnPackPBAUsed))
                    {
                        return returnPackPBAUsed;
                    }
                }

                // if the setter is not invoked, return the default setter value.
                return true;
            }

            set { _blNodeInternal.PackPBAUsed = value; }
        }

        public bool IsPackPBAUsed
        {
            get { return _blNodeInternal.PackPBAUsed; }
        }

        public bool IsInheritedPBAUsed
        {
            get { return PropertyUtility.GetPackPBAPropertyFromRecSet(this); }
        }

        public bool UIVisible
        {
            // Visible on the UI only when Visible holds, the node's own PackPBAUsed flag is set,
            // the record set does not tier it out and the set's static PackPBA property allows it.
            get
            {
                if (!Visible)
                {
                    return false;
                }
                else
                {
                    if (!IsPackPBAUsed)
                    {
                        return false;
                    }
                    //TieredOut: for constraints
                    //_GetTieredOutPropertyFromRecSet: for ConTieredOut and ConTieredOutFromBasicRecSet mechanism
                    else if (PropertyUtility.GetTieredOutPropertyFromRecSet(this))
                    {
                        return false;
                    }
                    else if (!PropertyUtility.GetStaticPackPBAPropertyFromRecSet(this))
                    {
                        return false;
                    }
                }

                // this.TieredOut has been considered by Valid.
                return true;
            }
        }

        /// <summary>
        /// Reads the stored tiered-out flag of the node found, not its constraints; a missing set
        /// or node gives false.
        /// </summary>
        public bool GetStaticTieredOutPropetyOfNode(string setName, string nodeName)
        {
            INode node = FindNode(setName, nodeName);
            return node != null && (node as BLNode)._blNodeInternal.TieredOut;
        }

        public bool Exists(string setName, string nodeName)
        {
            INode node = FindNode(setName, nodeName);
            return node != null;
        }

        /// <summary>
        /// Uses this node when it is a record set with the requested name, else searches the
        /// document structure for the first set with that name, then searches that set for the
        /// node.
        /// </summary>
        private INode FindNode(string setName, string nodeName)
        {
            IRecSet set = null;
            if (this.Name == setName && this is IRecSet)
            {
                set = this as IRecSet;
            }
            else
            {
                using (FindRecsetVisitor v = new FindRecsetVisitor(setName))
                {
                    Document.Root.AcceptStructureOnly(v);
                    if (v.FoundRecset != null)
                    {
                        set = v.FoundRecset;
                    }
                }
            }

            if (set == null)
            {
                return null;
            }

            using (FindBLNodeVisitor v = new FindBLNodeVisitor(nodeName))
            {
                set.AcceptStructureOnly(v);
                return v.FoundNode;
            }
        }

        protected bool CallConstraintSetPerAndRelationship<T>(IReadOnlyList<ConsMethodInfo> constrainLst,
            string propertyName, ref bool target, T param, ConstraintLevel level = ConstraintLevel.CTR_UPDATE)
        {
            return CallConstraintAndRelationship(constrainLst, propertyName, ref target, level, param);
        }

        protected bool CallConstraintSetPerAndRelationship(IReadOnlyList<ConsMethodInfo> constrainLst, string propertyName, ref bool target,
            ConstraintLevel level = ConstraintLevel.CTR_UPDATE)
        {
            return CallConstraintAndRelationship(constrainLst, propertyName, ref target, level, null);
        }

        /// <summary>
        /// Runs the constraints in order as an AND: target starts true and the loop stops at the
        /// first false. For example, with three Visible constraints where the second returns false,
        /// the third is never run. Nothing runs when the level exceeds the document's constraint
        /// level, and the result tells whether any constraint ran.
        /// </summary>
        private bool CallConstraintAndRelationship(IReadOnlyList<ConsMethodInfo> constrainList, string propertyName,
            ref bool target, ConstraintLevel level = ConstraintLevel.CTR_UPDATE, object param = null)
        {
            bool hasConstraintCalled = false;
            if ((constrainList != null) && constrainList.Count > 0 && (level <= _documentInternal.DocConstraintLevel))
            {
                object[] parameters = null;
                if (param != null)
                {
                    parameters = new[] { param };
                }

                target = true;
                for (int i = 0; (i < constrainList.Count) && target; i++)
                {
                    hasConstraintCalled |= CallConstraint(constrainList[i], propertyName, ref target, level, parameters);
                }
            }

            return hasConstraintCalled;
        }

        /// <param name="constraint">BL constraint to run</param>
        /// <param name="propertyName">Always the property name invocate current constraint</param>
        protected bool CallConstraint<V>(ConsMethodInfo constraint, string propertyName, ref V target, ConstraintLevel level = ConstraintLevel.CTR_UPDATE) =>
            CallConstraint<V>(constraint, propertyName, ref target, level, null);

        protected bool CallConstraint<V>(ConsMethodInfo constraint, string propertyName, ref V target, object[] parameters, ConstraintLevel level = ConstraintLevel.CTR_UPDATE) =>
            CallConstraint<V>(constraint, propertyName, ref target, level, parameters);

        /// <summary>
        /// Skips constraints above the document's constraint level and those failing the pre-run
        /// checks. Every exception from checking or running is logged with the node path and method
        /// name and rethrown only in test mode, so outside tests a failing constraint leaves target
        /// unchanged.
        /// </summary>
        private bool CallConstraint<V>(ConsMethodInfo constraint, string propertyName, ref V target, ConstraintLevel level, object[] parameters)
        {
            bool hasConstraintCalled = false;
            try
            {
                if (_documentInternal.DocConstraintLevel < level)
                {
                    return hasConstraintCalled;
                }

                //It is called constraint checking in BL sytle.
                if (CheckConstraintBeforeRunning(constraint, level, propertyName))
                {
                    hasConstraintCalled = this.CallConstraintEx<V>(constraint, propertyName, ref target, parameters);
                }
            }
            catch (Exception ex)
            {
                if (constraint == null)
                {
                    string swerror =
                        FormattableString.Invariant($"[CallConstraint-BC2014] {FullRelPath}: Null constraint, error. {ex.Message}");
                    LegacyCommonException newEx = new LegacyCommonException(
                        CommonErrorCode.EXCEPTION_IN_RUNNING_CONS, swerror, ex);
                    BlLogManager.GetLogger("Core_Logger").Error(newEx);
                    if (_documentBase.IsTestMode)
                    {
                        throw newEx;
                    }
                }
                else
                {
                    // target method name
                    string functionName = constraint.MethodInfo.Name;
                    string swerror =
                        FormattableString.Invariant($"[CallConstraint-BC2014] {FullRelPath}:{functionName}, error. {ex.Message}");
                    LegacyCommonException newEx = new LegacyCommonException(
                        CommonErrorCode.EXCEPTION_IN_RUNNING_CONS, swerror, ex);
                    BlLogManager.GetLogger("Core_Logger").Error(newEx);
                    if (_documentBase.IsTestMode)
                    {
                        throw newEx;
                    }
                }
            }

            return hasConstraintCalled;
        }

        /// <summary>
        /// Invokes the constraint method by reflection between a push and a pop of the constraint
        /// stack. The result is copied into target unless the manager is flagged for MVO
        /// default-field access, in which case target stays as it was and false is returned.
        /// </summary>
        private bool CallConstraintEx<V>(ConsMethodInfo constraint, string propertyName, ref V target, object[] parameters)
        {
            bool skipped = true;
            try
            {
                EnterConstraintsRunning(constraint, propertyName);

                object[] invokedParameters = PrepareParameters(parameters);
                var v = constraint.MethodInfo.Invoke(this, invokedParameters);
                // If value is not changed, there are two cases:
                // 1. The MVO recset is not resident in the requested cofiguration, myvalue should not be changed at all because it might lead uneven children number situation.
                // 2. The MVO recset is resident in the requested configuration, but itself should not change any field value. Beacause the field under one MVO recset could not have difference
                // values.
                // Here the lastConsMethodInfo is checked because The checking is just wanted for MVO and ChangeDetetrmined cons running. otherwise
                // the internal mvo req check will restrict the variable copy. For example: PBASpecMask
                if (ConManager.FlagConsLogicAccessMVODefaultFields)
                {
                    skipped = false;
                }
                else
                {
                    target = (V)v;
                }
            }
            finally
            {
                ExitCostraintRunning(constraint);
            }

            return skipped;
        }

        /// <summary>
        /// The node itself is always the first argument, followed by any extra parameters. For
        /// example, one trigger parameter gives {this, trigger}; a proxy node passes its associated
        /// set instead of itself when extra parameters are present.
        /// </summary>
        private object[] PrepareParameters(object[] parameters = null)
        {
            object[] newparameters = new object[(parameters == null ? 0 : parameters.Length) + 1];
            newparameters[0] = this;
            if (parameters != null && parameters.Length != 0)
            {
                //for BLProxyNode, we need to conver node to its associated set so as to meet constructor's request
                if (this is BLProxyNode recise)
                {
                    newparameters[0] = recise.AssociateSet;
                }

                parameters.CopyTo(newparameters, 1);
            }

            return newparameters;
        }

        /// <summary>
        /// The constraint checker may refuse the lookup for the caller before the top-level set is
        /// fetched.
        /// </summary>
        public IRecSet GetRecSetOfTopLevel(string setName)
        {
            //There should not be multi recsets with the same name in the document recset level.

            //Bug#549012: this access shall be prohibited in CPS2 UI mode.
            ConManager.ConsChecking.CheckIfAllowToAccessTopRecSet(this, setName);
            return GetTopRecSetOfCurrentDocument(setName);
        }

        /// <summary>
        /// You can use this method only if you have guarantee that the requested configuration is not multiple object.
        /// Otherwise the IRecSet.This[0] might not be what you expected. Currently only selected use the same record as above.
        /// Because this method is used in many places(~84) in source code and to make things stable
        /// only use it when it is really necessary
        /// </summary>
        public IRecord GetFirstRecordOfTopLevel(string setName)
        {
            IRecSet recSet = GetRecSetOfTopLevel(setName);
            if (recSet == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullObj, FormattableString.Invariant($"No RecSet for {setName}"));
            }

            if (!recSet.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.OutOfRange, FormattableString.Invariant($"No Record under the RecSet of {setName}"));
            }

            return recSet.First();
        }


        /// <summary>
        /// "Radios" maps to the document's current radio; other names resolve only for virtual or
        /// radio-specific top sets, taking their first record, else null.
        /// </summary>
        public IRecord GetRadioIdentityModelOptionRecord(string setName)
        {
            IRecord record = null;
            if (setName == "Radios")
            {
                record = Document.CurRadio;
            }
            else
            {
                IRecSet recset = GetTopRecSetOfCurrentDocument(setName);
                if (recset?.IsVirtualOrRadioSpecific == true)
                {
                    record = recset.TotalNum > 0 ? recset[0] : null;
                }
            }

            return record;
        }

        /// <summary>
        /// There is logic in this function, to avoid accessing non-null object, should not set readyForEdit to false during constructing mode.
        /// Because in InValidate's first time call, note inValidate = true;
        /// </summary>
        public IRecSet GetTopRecSetOfCurrentDocument(string setName)
        {
            //There should not be multi recsets with the same name in the document recset level.
            if (setName == "Configs")
            {
                throw new LegacyCommonException(CommonErrorCode.BLCore, "shall not use this to retreive configurations or radios");
            }

            // Constraints should all use get_RecSetOfTopLevel to avoid issue in constraint checking when formaster=false.
            //100162	Constraint Checking Stage [BL-BC1003]:GetRecSetOfDocumentTopLevel method is allowed in constructmode only.
            return string.IsNullOrEmpty(setName) ? null : _documentHelper.GetTopRecSet(setName);
        }

        /// <summary>
        /// Retrieve EmbeddedSet from Top RecSets.
        /// </summary>
        public IRecSet GetEmbeddedSetFromTopRecSetOfCurrentDocument(IRecord topRecord, string embeddedSetName)
        {
            if (topRecord == null || string.IsNullOrEmpty(embeddedSetName))
            {
                return null;
            }

            return _documentInternal.GetEmbeddedSetFromTopRecord(topRecord, embeddedSetName)
                .FirstOrDefault(r => r.Name.Equals(embeddedSetName));
        }

        /// <summary>
        /// Read Last access
        /// </summary>
        public IRecSet GetRecSetByAbsOrRelPath(string path)
        {
            int changeset = _blDocument.Changeset;
            string fp = FullPath;
            if ((changeset == 0) || (DocSetPathManager.RegVariablePath.IsMatch(fp)))
            {
                return GetRecSetByAbsOrRelPathEx(path);
            }

            if (RecsetByPathCache.Count > CacheMaxItems)
            {
                RecsetByPathCache.Clear();
            }

            if (!RecsetByPathCache.TryGetValue(changeset, out ConcurrentDictionary<string, ConcurrentDictionary<string, IRecSet>> curVersionStore))
            {
                curVersionStore = new ConcurrentDictionary<string, ConcurrentDictionary<string, IRecSet>>();
                RecsetByPathCache.TryAdd(changeset, curVersionStore);
            }

            if (!curVersionStore.TryGetValue(fp, out ConcurrentDictionary<string, IRecSet> nodePathDico))
            {
                nodePathDico = new ConcurrentDictionary<string, IRecSet>();
                curVersionStore.TryAdd(fp, nodePathDico);
            }
            if (!nodePathDico.TryGetValue(path, out IRecSet result))
            {
                result = GetRecSetByAbsOrRelPathEx(path);
                if (result != null)
                {
                    nodePathDico.TryAdd(path, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the access check for the path, then resolves it as a record set.
        /// </summary>
        private IRecSet GetRecSetByAbsOrRelPathEx(string path)
        {
            ConManager.ConsChecking.CheckIfAllowToAccessRecSetByAbsPath(this, path);
            return GetSet(path);
        }

        /// <summary>
        /// A non-record resolves the name from its parent, a record from itself.
        /// </summary>
        public IRecSet GetRecSetFromSelf(string setName)
        {
            if (!(this is IRecord))
            {
                return parent.GetSet(setName);
            }

            return GetSet(setName);
        }

        public virtual IList<IRecord> ChildRecords { get; }

        public virtual bool ValueChanged { get; set; }

        public virtual bool IsTheRootNode()
        {
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Semantically these are not properties at all.")]
        protected virtual BLNode GoToNextNodeByName(string name)
        {
            return null;
        }

        public virtual void AppendMyNamePart(StringBuilder stringBuilder)
        {
            stringBuilder.Append('/').Append(Name);
        }

        public virtual IDictionary<string, object> ComparablePropertyInfo()
        {
            var proInfo = new Dictionary<string, object> { { "Valid", Valid } };
            return proInfo;
        }

        public virtual bool ValidateConsInternal(INode self)
        {
            return true;
        }

        /// <summary>
        /// Runs the Valid constraints as an AND; when none of them actually ran, the node counts as
        /// valid.
        /// </summary>
        public virtual bool ValidateConsExternal(INode self)
        {
            bool curProcess = true;
            //In some test mode, the external validation ConValid will be triggered when triggerNodes are null
            //This option is added to control that
            //in GUI case, since ConValid is based on record selection for node field,  the test case will not pass.
            //the user will be brocked
            var bConstraints = ConValid;
            if (bConstraints.Count > 0)
            {
                bool singleSetConValid = true;
                if (CallConstraintSetPerAndRelationship(bConstraints, "Valid", ref singleSetConValid))
                {
                    curProcess = singleSetConValid;
                }
                else
                {
                    curProcess = true;
                }
            }

            return curProcess;
        }

        /// <summary>
        /// Undo tracking needs a document whose helper has undo marking on.
        /// </summary>
        internal virtual bool MarkForUndo
        {
            get { return _documentBase != null && _documentHelper.MarkForUndo; }
        }

        /// <summary>
        /// To get the visible attribute of the node
        /// </summary>
        public virtual bool Visible
        {
            // Same decision order as Applicable, without the document-use test: tiered-out nodes
            // are hidden, an inverted weak-type result comes first, then the Visible constraints,
            // then the stored flag when nothing ran.
            get
            {
                if (this.TieredOut)
                {
                    return false;
                }

                //Retrieve weak type constraint firstly, no any function will go here if it has weak constraint
                bool weakTypeCon = false;
                bool returnVisible = true;
                if (this is IField)
                {
                    bool weakTypeVisible = false;
                    if ((this as IFieldHelper).CallWeakTypeConsIfHas(ref weakTypeVisible))
                    {
                        weakTypeCon = true;
                        returnVisible = !weakTypeVisible;
                    }
                }

                if (returnVisible)
                {
                    IReadOnlyList<ConsMethodInfo> constraintLst = ConVisible;
                    if (constraintLst.Count > 0)
                    {
                        if (CallConstraintSetPerAndRelationship(constraintLst, "Visible", ref returnVisible))
                        {
                            weakTypeCon = true;
                        }
                    }
                }

                // if the setter is not invoked, return the default setter value.
                if (weakTypeCon)
                {
                    return returnVisible;
                }

                return _blNodeInternal.Visible;
            }

            set { _blNodeInternal.Visible = value; }
        }

        public bool IsHiddenValue { get; set; }

        public virtual bool TieredOut
        {
            get { return _blNodeInternal.TieredOut; }
            set
            {
                _blNodeInternal.TieredOut = value;
            }
        }

        public bool IsCps2Only { get; set; }

        /// <summary>
        /// Attaching a child goes through its Parent setter, which also gives the child this node's
        /// document.
        /// </summary>
        public virtual void AddChild(INode child)
        {
            (child as BLNode).Parent = this;
        }

        public virtual void Accept(Visitor v)
        {
        }

        /// <summary>
        /// This function will iterate node and all its children to the structure
        /// detect. And it will call v.OnNodeVisited(this) method when visit node
        /// True node still not be visited, false node shall not be visited
        /// </summary>
        /// <param name="v">Instance of HandlerRootVisitor</param>
        public virtual void AcceptStructureOnly(Visitor v)
        {
            Accept(v);
        }

        /// <summary>
        /// MAC initializes this tree from leaf node to the top.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Semantically these are not properties at all.")]
        public virtual void AcceptFromLeaf2Top(Visitor v)
        {
        }

        internal virtual void Reset2InitStatus()
        {
        }
    }
}
