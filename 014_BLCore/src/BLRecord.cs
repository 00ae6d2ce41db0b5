/*
 * Caches records process-wide and models a single record node inside a record set. BlRecordCache
 * is a two-level concurrent map: the outer key is a record's uuid, and each inner bucket maps a
 * Guid key to the record. BLRecord keeps that cache in step with its UUID: SetUuid removes the old
 * uuid's bucket and re-adds the record under the new one, and Dispose, including the finalizer
 * path, removes it again. The record also drives visitors over its children. It lists reference
 * fields pointing at it, either from the parent BLRecSet in Edit mode or by walking the document
 * tree with a RecordReferVisitor. It also decides its tiered-out and UI validity state from its
 * parent set and the document mode.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Guid = System.Guid;

namespace BL.Core
{
    // Internal cache for value reading on BLRecords between navigation functions, all data is per record uuid and container recset identifier.
    internal static class BlRecordCache
    {
        // level one is per recordUuid and value is a bucket of records with recset GUID
        private static readonly ConcurrentDictionary<Guid, ConcurrentDictionary<Guid, IRecord>> _recordsCache = new ConcurrentDictionary<Guid, ConcurrentDictionary<Guid, IRecord>>();

        /// <summary>
        /// Add this record into the cache indexed by uuid and recset guid
        /// </summary>
        /// <param name="recordUuid">
        /// Record UUID
        /// </param>
        /// <param name="record">Actual record to add to cache</param>
        public static void AddIntoCache(Guid recordUuid, IRecord record)
        {
            if (Guid.Empty == recordUuid || record == null)
            {
                return;
            }

            // The limit counts uuid buckets, not records. Once more than 65535 uuids are held, the
            // next add empties the whole cache before adding, so any cached entry can disappear
            // without an explicit Remove.
            if (_recordsCache.Count > 65535)
            {
                _recordsCache.Clear();
            }

            ConcurrentDictionary<Guid, IRecord> bucket;
            if (!_recordsCache.TryGetValue(recordUuid, out bucket))
            {
                bucket = new ConcurrentDictionary<Guid, IRecord>();
                _recordsCache.TryAdd(recordUuid, bucket);
            }

            // Inside a bucket, entries are keyed by the record's own Identifier, while GetRecord
            // matches on the Identifier of the record's parent recset.
            var identifier = record.Identifier;
            // TryAdd fails when the key already exists. Removing and re-adding makes the newest
            // record win.
            if (!bucket.TryAdd(identifier, record))
            {
                // if the value was already present, then override it.
                IRecord old;
                bucket.TryRemove(identifier, out old);
                bucket.TryAdd(identifier, record);
            }
        }

        /// <summary>
        /// Get cached record if cached object matches the passed in uuid and recset identifier
        /// </summary>
        /// <param name="recordUuid">Target record UUID</param>
        /// <param name="recsetIdentifier">Target recset that holds the target record</param>
        /// <param name="record">Cached record</param>
        public static bool GetRecord(Guid recordUuid, Guid recsetIdentifier, out IRecord record)
        {
            ConcurrentDictionary<Guid, IRecord> bucket;

            // A lookup needs a non-empty uuid and a non-empty recset identifier. Otherwise it
            // reports false with a null record.
            if (Guid.Empty != recordUuid && Guid.Empty != recsetIdentifier && _recordsCache.TryGetValue(recordUuid, out bucket))
            {
                // The method returns true whenever a bucket exists for the uuid, even when no
                // entry's parent matches. In that case SingleOrDefault yields a default pair,
                // whose Value is null. SingleOrDefault throws if more than one entry in the bucket
                // matches.
                record = bucket.SingleOrDefault(r => recsetIdentifier == r.Value?.ParentInternal?.Identifier).Value;
                return true;
            }

            record = null;
            return false;
        }

        public static void Remove(Guid recordUuid)
        {
            ConcurrentDictionary<Guid, IRecord> removedItem;
            // Removes the whole bucket for the uuid, including entries for every recset that held
            // that uuid.
            _recordsCache.TryRemove(recordUuid, out removedItem);
        }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    [DebuggerDisplay("{FullRelPath} {UIName} {Alias} {UUID} Parent<{ParentInternal.Identifier}> {Identifier} TieredOut<{TieredOut}>")]
    public class BLRecord : BLNodeSet, IRecord
    {
        /// <summary>
        /// Written into the path name in place of the record number when _recNum is -1.
        /// ListAllReferFieldsInSet searches paths for the same "[%d]" text.
        /// </summary>
        internal const string DEFAULT_REC_NAME = "%d";

        [DataMember]
        internal int _recNum;

        internal int _LoadRecNum;

        [DataMember]
        public string UUID { get; private set; } = string.Empty;

        public IRecSet ParentInternal { get; private set; }

        [DataMember]
        internal CreateRelationship _createRelationship = CreateRelationship.Active;

        #region .ctor
        /// <summary>
        /// Leaves UUID as the empty string until SetUuid is called.
        /// </summary>
        public BLRecord(int recNum)
            : base(string.Empty)
        {
            _recNum = recNum;
        }

        /// <summary>
        /// This constructor is used when the UUID is already set and we want to create a record without parent
        /// </summary>
        /// <param name="UUID">UUID for the record, it is required</param>
        public BLRecord(string UUID)
            : base(string.Empty)
        {
            this.UUID = UUID;
        }

        ~BLRecord()
        {
            // Runs the same Dispose path with disposing false, so a finalized record is also
            // removed from BlRecordCache.
            Dispose(false);
        }
        #endregion

        #region IRecord implements
        public CreateRelationship CreateRel
        {
            get { return _createRelationship; }
            set { _createRelationship = value; }
        }

        public void SetUuid(string value)
        {
            // Null or empty input is rejected with InvalidInput before any cache change.
            if (string.IsNullOrEmpty(value))
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidInput, "value");
            }

            // An identical value, compared ordinally, is a no-op, so ValueChanged is not raised
            // and the cache is left untouched.
            if (!string.Equals(UUID, value, StringComparison.Ordinal))
            {
                // The old uuid's bucket is dropped first so the record is not left findable under
                // its previous uuid.
                BlRecordCache.Remove(UUID.ToGuid());
                UUID = value;
                BlRecordCache.AddIntoCache(UUID.ToGuid(), this);
                ValueChanged = true;
            }
        }

        public void SetUuid(Guid value)
        {
            if (Guid.Empty == value)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidInput, "value");
            }

            // Forwards to the string overload, so the cache update and ValueChanged happen there.
            SetUuid(value.ToString());
        }

        public void ResetUuid()
        {
            SetUuid(UuidOP.NewSequentialGuid());
        }

        public override INode Parent
        {
            get { return base.Parent; }
            set
            {
                base.Parent = value;
                // Keeps the typed ParentInternal in step with every Parent assignment. A parent
                // that is not an IRecSet leaves it null.
                ParentInternal = value as IRecSet;
            }
        }

        /// <summary>
        /// Re-cache ParentInternal, have to be called if Record was cloned.
        /// </summary>
        public void SyncParentInternalWithParent()
        {
            ParentInternal = this.Parent as IRecSet;
        }

        [DataMember]
        public byte[] Timestamp { get; set; }

        [DataMember]
        public OptionsCollection OrignalMinimumOption { get; set; }

        public int RecNum
        {
            get
            {
                // While node validation is running and dependency registration is not disabled,
                // reading RecNum registers a dependency on record order with the parent set. This
                // means a reordering can trigger revalidation.
                if (IsNodesValidatingOngoing && !IsDisableDepReg)
                {
                    (Parent as BLRecSet).CheckAndAddDependencyForRecordOrderChange(this);
                }
                return _recNum;
            }
            set
            {
                _recNum = value;
            }
        }

        public int UIRecNum
        {
            get
            {
                int uiRecNum = 0;
                // Counts only UI-visible records in set order up to this one. For visible A,
                // hidden B and visible C, C gets 2. A hidden record, or one not found, gets 0.
                foreach (IRecord record in RecSet)
                {
                    if (record.UIVisible)
                    {
                        ++uiRecNum;
                        if (this == record)
                        {
                            return uiRecNum;
                        }
                    }
                }

                return 0;
            }
        }
        #endregion // IRecord implements

        public override void RegisterForChangeInternal()
        {
            (Parent as BLRecSet).CheckAndAddDependencyForRecordOrderChange(this);
        }

        public override void AppendMyNamePart(StringBuilder stringBuilder)
        {
            // A _recNum of -1 gives "[%d]" and 3 gives "[3]". Invariant culture keeps the digits
            // stable across locales.
            string recNum = ((_recNum == -1) ? DEFAULT_REC_NAME : _recNum.ToString(System.Globalization.CultureInfo.InvariantCulture));
            stringBuilder.Append('[').Append(recNum).Append(']');
        }

        public override void Accept(Visitor v)
        {
            // Visit order is header, then every child, then VisitRecord. A visitor can therefore
            // use VisitRecord as a post-order step after all children are done.
            v.VisitRecordHeader(this);

            if (v.InParallel)
            {
                // In parallel mode, children are visited concurrently in no fixed order, so the
                // visitor must tolerate concurrent calls.
                Parallel.ForEach(ChildrenMap.Values, item => { item.Accept(v); });
            }
            else
            {
                foreach (BLNode child in ChildrenMap.Values)
                {
                    child.Accept(v);
                }
            }

            v.VisitRecord(this);
        }

        public override void AcceptFromLeaf2Top(Visitor v)
        {
            // Walks upward: this record first, then its parent set, which continues the climb
            // toward the root.
            v.VisitRecord(this);

            (Parent as BLRecSet)?.AcceptFromLeaf2Top(v);
        }

        #region Record specific functions

        public string Alias
        {
            get
            {
                // The value of a "SetName" string field serves as the alias. If the field is
                // missing, not a string field, or empty, the UUID is used instead.
                IStrField alias = GetField("SetName") as IStrField;
                if (alias != null && !string.IsNullOrEmpty(alias.Value))
                {
                    return alias.Value;
                }
                return UUID;
            }
        }

        public override bool TieredOut
        {
            get
            {
                // A record is tiered out whenever its parent is.
                if (Parent.TieredOut)
                {
                    return true;
                }

                // Only fixed-type tables under the WiMVO configuration cap records. With MaxNum 4,
                // RecNum 4 and above are tiered out and RecNum 3 is not.
                if (RecSet.IsPerFixedTypeTable && Document.IsCurConfiguationWiMVO)
                {
                    if (RecNum >= RecSet.MaxNum)
                    {
                        return true;
                    }
                }

                return false;
            }

            // The setter ignores assignments; the value is always computed.
            set { }
        }

        public IList<IRefField> ListAllReferFields()
        {
            // During validation, the constraint checker is first asked whether this call is
            // permitted from the constraint method currently running.
            if (IsNodesValidatingOngoing)
            {
                ConstraintManager conManager = ConManager;
                conManager.ConsChecking.CheckIfAllowToCallListAllRefer(this, conManager.LastConsMethodInfo,
                    conManager.LastConsMethodInfoCheckProperty);
            }
            return ListAllReferFieldsInternal();
        }

        public IList<IRefField> ListAllReferFieldsInternal()
        {
            // In Edit mode, references come from the parent set's bookkeeping. Otherwise the
            // entire document tree is walked from the root.
            if (DocOperationMode == OperationMode.Edit)
            {
                return (Parent as BLRecSet).GetSpecifiedRecordReferences(this, null);
            }

            using (var visitor = new RecordReferVisitor(this.UUID))
            {
                Document.Root.Accept(visitor);
                return visitor.Result;
            }
        }

        public IList<IRefField> ListAllReferFieldsInSet(string setName)
        {
            // During validation, the node being checked is registered as sensitive to references
            // to this record's UUID, so it can be revalidated when those references change.
            if (IsNodesValidatingOngoing)
            {
                INode checkNode = ConManager.checkNode;
                if (checkNode != null)
                {
                    (Parent as BLRecSet).AddRefRecordSensitiveField(UUID, checkNode);
                }
            }

            IList<IRefField> result = null;

            if (DocOperationMode == OperationMode.Edit)
            {
                result = (Parent as BLRecSet).GetSpecifiedRecordReferences(this, setName);
            }
            else
            {
                // The set path is cut at the first "[%d]" so that the walk starts at the set node
                // rather than at a record pattern. For example, "Root.Set[%d]" becomes "Root.Set".
                string strSetFullPath = _documentInternal.GetDocSetPath(setName);
                int idx = strSetFullPath.IndexOf("[%d]", StringComparison.Ordinal);
                if (idx != -1)
                {
                    strSetFullPath = strSetFullPath.Substring(0, idx);
                }

                INode fromNode = Document.Root.GetNode(strSetFullPath);
                // If the set path does not resolve to a node, the result is an empty list rather
                // than null.
                if (fromNode == null)
                {
                    result = new List<IRefField>();
                }
                else
                {
                    using (var visitor = new RecordReferVisitor(this.UUID))
                    {
                        fromNode.Accept(visitor);
                        result = visitor.Result;
                    }
                }

            }
            return result;
        }

        public IList<IRefField> ListAllReferFieldsFromNode(INode fromNode)
        {
            // A null start node yields an empty list, matching the no-node case of
            // ListAllReferFieldsInSet.
            if (fromNode == null)
            {
                return new List<IRefField>();
            }
            using (var visitor = new RecordReferVisitor(this.UUID))
            {
                fromNode.Accept(visitor);
                return visitor.Result;
            }
        }

        internal bool IfOrderChangedDuringEdit()
        {
            if ((RecSet as BLRecSet).IsRecordOrderChangedDuringEdit(this))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region overrides
        protected override void Dispose(bool disposing)
        {
            // The cache entry is removed before base disposal. This happens for both explicit
            // disposal and finalization.
            BlRecordCache.Remove(UUID.ToGuid());
            base.Dispose(disposing);
        }

        internal int GetTotalNumOfEmWeakTypeSet()
        {
            int count = 0;
            // Sums TotalNum over child record sets only; other children are skipped. Child sets
            // holding 3 and 5 records give 8.
            foreach (BLNode child in ChildrenMap.Values)
            {
                if (child is IRecSet)
                {
                    count += (child as IRecSet).TotalNum;
                }
            }

            return count;
        }

        /// <summary>
        /// Collects the names of child nodes that are record sets, in ChildrenMap order.
        /// </summary>
        internal IList<string> GetEmSetNameList()
        {
            IList<string> list = new List<string>();
            foreach (BLNode child in ChildrenMap.Values)
            {
                if (child is IRecSet)
                {
                    list.Add(child.Name);
                }
            }
            return list;
        }

        public override object Clone()
        {
            object obj = base.Clone();
            // The clone gets a new empty OptionsCollection instead of whatever base.Clone left in
            // OrignalMinimumOption.
            if (obj is BLRecord)
                (obj as BLRecord).OrignalMinimumOption = new OptionsCollection();
            return obj;
        }
        #endregion // overrides

        #region UIValid functions
        public override bool UIValid
        {
            get
            {
                // The previous UI error is cleared first so that a result of true never carries a
                // stale error.
                _uiInvalidError = null;
                bool res = Valid;
                _documentHelper.CheckIfLockByOthers();

                if (_IsRootNode)
                {
                    return true;
                }

                // A record that is otherwise valid still fails when its weak-type table's type
                // field is invalid. The temporary error is moved into _uiInvalidError and then
                // cleared.
                if (res && RecSet.IsWeakTypeTable && !(GetField(RecSet.WeakTypeFieldName)).Valid)
                {
                    SetInvalidErrorInternal(CPSErrorCodes.WeakTypeFiledIsTypeInvalid, null);
                    _uiInvalidError = _tempInvalidError;
                    _tempInvalidError = null;
                    res = false;
                }

                if (res)
                {
                    return true;
                }

                // Each check below turns an invalid record into a UI-valid one. False is returned
                // only when the record is invalid, the document is in use, the document is not in
                // ConfiguredMode without inherited PBA, and the record is applicable.
                if (!IsCurDocumentUsed)
                {
                    return true;
                }

                if (Document.DocMode == DocMode.ConfiguredMode && !IsInheritedPBAUsed)
                {
                    return true;
                }

                if (Applicable)
                {
                    return false;
                }
                else
                {
                    // Shows unapplicable record, no need to check conflicts.
                    return true;
                }
            }
        }
        #endregion  // UIValid functions
    }
}
