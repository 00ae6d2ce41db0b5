/*
 * Holds a set of records as one container node of a record tree: recArray keeps the live records
 * in order, while defRecord is a template whose children define the structure every record gets.
 * Adding, inserting, deleting, moving and sorting go through entry methods that lock the document,
 * check count limits, and then either record an undoable command or call the matching Internal
 * method directly. After the change, OnRecSetChanged queues dependent nodes for revalidation. Four
 * lazily created dictionaries remember which nodes, fields and references read this set, its
 * records or their order while constraints ran, and they drive that revalidation. Count rules
 * combine stored min, max, default and pool numbers with optional constraint methods, and
 * behaviour branches on the document operation mode (construct, set-up dependency or edit).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;
using System.Threading.Tasks;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Utility;
using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// Class RecSet : Implementation for record set.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{FullRelPath} {UIName} {Identifier} TieredOut<{TieredOut}>")]
    [DataContract(IsReference = true)]
    public class BLRecSet : BLNode, BL.Core.Interface.IRecSetInternal, IRecSetOperation
    {
        #region Fields

        /// <summary>
        /// Backs Identifier. It stays empty until the first read, so each set gets its Guid lazily.
        /// ResetIdentifier replaces it, so a clone looks records up in BlRecordCache under its own
        /// key and not under the original's.
        /// </summary>
        private Guid _identifier = Guid.Empty;

        /// <summary>
        /// Template record with RecNum -1, kept apart from recArray. AddChild puts structural
        /// children here, IsNodeInStructure and GetAvailableWeakTypes read its fields, and
        /// GoToNextNodeByName returns it for the name "-1".
        /// </summary>
        [DataMember]
        internal BLRecord defRecord = null;

        /// <summary>
        /// Optional proxy node, created by AddProxyFieldIntoStructure and linked back to its set
        /// through AssociateSet. Clone copies it and re-links the copy to the cloned set, Dispose
        /// releases it, and OnRecSetChanged and the ValidateProxyField methods queue it for
        /// validation.
        /// </summary>
        [DataMember]
        internal BLProxyNode proxyField = null;

        /// <summary>
        /// The value is negative, so it can never match an index in recArray; GoToNextNodeByName
        /// relies on this to map "-1" to defRecord without clashing with a real record.
        /// </summary>
        internal const int DEFAULT_RECNUM = -1;
        // Store the all RefFields under the whole document
        // Format: [Key] BLRefField , [Value] Set to CurSelSetName 
        //
        private IDictionary<IRefField, object> _refFieldDic;

        // Store the latter Node,which may influenced when new Change
        // Format: [Key] BLNode, [Value] Node(may be field) 's internal value
        private IDictionary<INode, object> _latNodeDic;

        // Key : record uuid , value : node      user to store the refer record uuid
        // attention : After a refer record delete,there value shall be set to null
        private IDictionary<string, HashSet<INode>> _latternRefRefRecord;

        // Store the latter Node whose receive influence  after the order of the record is changed
        // Format: [IRecord] Order Processed Record
        //         [Value]: List(BLNode)  node
        private IDictionary<IRecord, HashSet<INode>> _latRecordByOrderDic;

        // Used while edit mode 
        // Record record whoes RecNum is changed when last SetEnd operation
        // Could be cleaned when process the change
        private List<IRecord> _orderChangedRecords;

        /// <summary>
        /// Lazily assigned on first read and then stable until ResetIdentifier; GetRecord passes it
        /// to BlRecordCache so cached records are looked up per set instance.
        /// </summary>
        public Guid Identifier
        {
            get
            {
                if (Guid.Empty == _identifier)
                {
                    _identifier = Guid.NewGuid();
                }

                return _identifier;
            }
        }

        #region IRecSet Members

        /// <summary>
        /// Always assigns a new Guid, unlike the getter, which only fills an empty one. Clone calls
        /// it so the copy never shares cache lookups with its source.
        /// </summary>
        public void ResetIdentifier()
        {
            _identifier = Guid.NewGuid();
        }

        // Set maximum records to 5000 for "Top Level Set" upon set mode
        private const int TopSetMaxNumUponSetMode = 5000;

        /// <summary>
        /// MaxNum logs error BC2041 when the effective maximum goes above this value, but it still
        /// returns that maximum unchanged; the threshold only warns.
        /// </summary>
        private const int MaxNumThreshold = 20000;

        #endregion
        #endregion

        #region Inplmentation of IRecSetInternal
        /// <summary>
        /// Lazily created. Keys are reference fields added by AttachRefField, which always stores
        /// null as the value. TriggerReferFieldDependency notifies each non-deleted key when the
        /// set changes, and GetSpecifiedRecordReferences scans the keys to find the fields that
        /// select one record.
        /// </summary>
        internal IDictionary<IRefField, object> refFieldDic
        {
            get
            {
                if (_refFieldDic == null)
                {
                    _refFieldDic = new Dictionary<IRefField, object>();
                }
                return _refFieldDic;
            }
        }

       /// <summary>
       /// Lazily created map from a record UUID to the nodes registered by
       /// AddRefRecordSensitiveField. TriggerRefRecordSenstiveField queues each node under a UUID
       /// for validation when a reference field holding that UUID is attached or detached.
       /// </summary>
       internal IDictionary<string, HashSet<INode>> latternRefRefRecord
        {
            get
            {
                if (_latternRefRefRecord == null)
                {
                    _latternRefRefRecord = new Dictionary<string, HashSet<INode>>();
                }
                return _latternRefRefRecord;
            }
        }

        /// <summary>
        /// Filled by CheckAndAddDependencyForRecordOrderChange each time a record is read by index
        /// during validation. TriggerNodeDependOnRecord revalidates the nodes of records that were
        /// deleted or reordered and then empties their sets. ClearRecords empties the map, and
        /// Clone drops it.
        /// </summary>
        public IDictionary<IRecord, HashSet<INode>> LatRecordByOrderDic
        {
            get
            {
                if (_latRecordByOrderDic == null)
                {
                    _latRecordByOrderDic = new Dictionary<IRecord, HashSet<INode>>();
                }
                return _latRecordByOrderDic;
            }
        }

        /// <summary>
        /// Nodes that read the whole set during validation, added by AttachLattenRecSetChange.
        /// Record and set keys hold null. Field keys hold a value captured at registration, which
        /// IsNodeAlreadyObserved and TriggerNodesDependOnRecSet compare with the field's current
        /// internal value.
        /// </summary>
        public IDictionary<INode, object> LatNodeDic
        {
            get
            {
                if (_latNodeDic == null)
                {
                    _latNodeDic = new Dictionary<INode, object>();
                }
                return _latNodeDic;
            }
        }

        /// <summary>
        /// Returns a fresh list on each call. DelAllRecords depends on this: it iterates the copy
        /// while the records are removed from recArray, and that enumeration stays valid.
        /// </summary>
        internal IList<IRecord> Records
        {
            get
            {
                List<IRecord> retVal = new List<IRecord>();
                retVal.AddRange(recArray);
                return retVal;
            }
        }
        #endregion

        #region Implementation of IRecSet
        public IRecord DefRecord
        {
            get { return defRecord; }
        }

        /// <summary>
        /// Counts only the real records in recArray; the default record is never included. Unlike
        /// enumerating the set, reading the count registers no dependency.
        /// </summary>
        public int TotalNum
        {
            get
            {
                return recArray.Count;
            }
        }

        /// <summary>
        /// Returns null for an empty set instead of throwing. It reads recArray directly, so unlike
        /// the int indexer it registers no record-order dependency.
        /// </summary>
        public IRecord FirstRecordInternal
        {
            get
            {
                return recArray.Count <= 0 ? null : recArray[0];
            }
        }

        #endregion

        /// <summary>
        /// Serialized holder of the configured values (min, max, default and pool numbers, set and
        /// nature type, weak-type and fixed-type settings). Most of the properties below only read
        /// or write these fields.
        /// </summary>
        [DataMember]
        public BLRecSet_ConstData blRecSetInternal = new BLRecSet_ConstData();

        /// <summary>
        /// The live records in display order. Records are expected to carry a RecNum equal to their
        /// index; UpdateRecNum and SetRecNumByIdxNum restore this after inserts, removals, moves
        /// and sorts.
        /// </summary>
        [DataMember]
        internal List<BLRecord> recArray = new List<BLRecord>();
  

        #region Create/construct & cleanup

        // Constructor
        public BLRecSet(String name, int minRec, int maxRec)
            : base(name)
        {
            // Only the configured bounds are stored here. The effective MinNum and MaxNum can
            // later be changed by constraint methods. The default record is given this set as
            // Parent, but it is not added to recArray.
            blRecSetInternal.minNum = minRec;
            blRecSetInternal.maxNum = maxRec;
            defRecord = new BLRecord(DEFAULT_RECNUM) { Parent = this }; // Set ParentInternal for default record
        }

        // Destructor
        ~BLRecSet()
        {
            // The overriding Dispose does the same cleanup whatever the flag says and only passes
            // the flag on to the base class, so finalisation also clears records, the proxy and
            // the default record.
            Dispose(false);
        }

        /// <summary>
        /// Only fields can count as observed; sets and records return false here. A field counts as
        /// observed when LatNodeDic holds it and the value stored at registration equals its
        /// current internal value. For example, a field registered at 3 that is still 3 gives true;
        /// once it changes to 4, it gives false.
        /// </summary>
        public bool IsNodeAlreadyObserved(INode latNode)
        {
            if(!(latNode is IField))
            {
                return false; // set and refer record always observed
            }

            IField field = latNode as IField;
            if (LatNodeDic.Keys.Contains(field)
                && (field as IFieldHelper).GetFieldInternalValue().Equals(
                LatNodeDic[field]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Produces an independent copy: a new identifier, a cloned proxy re-linked to the copy,
        /// and each record cloned with a fresh UUID, marked CreateByUser and given the copy as
        /// parent. The clones are then ordered by RecNum, and three dependency maps are set to null
        /// so the copy starts with no registrations and builds them again lazily.
        /// </summary>
        public override Object Clone()
        {
            BLRecSet retSet = (BLRecSet)base.Clone();
            retSet.ResetIdentifier();

            // Proxy field
            if (proxyField != null)
            {
                retSet.proxyField = proxyField.Clone() as BLProxyNode;
                retSet.proxyField.AssociateSet = retSet;
            }

            retSet.InitializeRecords();
            foreach (BLRecord rec in recArray)
            {
                BLRecord ret = rec.Clone() as BLRecord;
                ret.ResetUuid();
                ret._createRelationship = CreateRelationship.CreateByUser;
                retSet.AddRecord(ret);
                ret.Parent = retSet;
            }

            // Clones are appended in recArray order. Sorting by RecNum puts them into
            // record-number order in case the two orders differed in the source.
            retSet.SortRecordsByRecNum();

            retSet._latNodeDic = null;
            retSet._latRecordByOrderDic = null;
            retSet._refFieldDic = null;

            return retSet;
        }
        #endregion

        #region children management construct mode / edit mode
        /// <summary>
        /// Structural change, allowed only in construct mode: the child joins the default record,
        /// so it defines a column of the set, not data. Nested sets are registered with the
        /// document helper. Key fields must be string, integer or reference fields and are
        /// registered with the key manager. A limited key field also throws when this set is not
        /// embedded and the set returned by RecSet has an original maximum below 2.
        /// </summary>
        public override void AddChild(INode child)
        {
            if (!_documentHelper.IsInConstruct)
            {
                throw new LegacyCommonException(CommonErrorCode.RunTimeException, "you could not add child if not in construct mode to recSet");
            }
            child.Parent = this;
            defRecord.AddChild(child);
            if (child is IRecSet)
            {
                _documentHelper.UpdateDicSet(child as IRecSet);
            }

            if (child is IField && (child as IField).IsKeyField)
            {
                IField realChild = child as IField;
                if (realChild is IStrField || realChild is IIntegerField
                    || realChild is IRefField)
                {
                    if (realChild.IsLimitedKeyField && RecSetType != SetType.EmbeddedSet && RecSet.MaxNumOriginal < 2)
                    {
                        throw new LegacyCommonException(CommonErrorCode.NotSupportedValue, "Limited key fields shall only for multiple top set -> embedded set");
                    }
                } 
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.NotSupportedValue, "not supported is key field is not string field");
                }

                SetKeyFieldsMgr.AddKey(this, child.Name, realChild.IsLimitedKeyField);
            }
        }

        /// <summary>
        /// The visit has a fixed shape: header first, then each record, then VisitRecSet as the
        /// closing call. When the visitor asks for parallel traversal, Parallel.ForEach visits
        /// records concurrently, so their order is not kept and the visitor must accept concurrent
        /// calls. Parallel.ForEach blocks until every record is done, so the closing call still
        /// comes last.
        /// </summary>
        public override void Accept(Visitor v)
        {
            v.VisitRecSetHeader(this);

            if (v.InParallel)
            {
                Parallel.ForEach(recArray, (item) => 
                {
                     item.Accept(v);
                });
            }
            else
            {
                foreach (BLRecord rec in recArray)
                {
                    rec.Accept(v);
                }
            }

            v.VisitRecSet(this);
        }

        public override INode[] Children
        {
            get
            {
                return GetChilren();
            }
        }

        /// <summary>
        /// Asks the consistency checker whether reading Children is allowed for the constraint
        /// method currently running, then returns a copy of recArray as an array. The default
        /// record is not included.
        /// </summary>
        private INode[] GetChilren()
        {
            ConstraintManager constrMgr = ConManager;
            constrMgr.ConsChecking.checkIfAccessFromConsMethod(this, constrMgr.checkNode, constrMgr.LastConsMethodInfo, "Children");

            return recArray.ToArray();
        }

        public override IList<IRecord> ChildRecords
        {
            get
            {
                return GetChildRecords();
            }
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching recArray. Unlike Children,
        /// this path makes no access check.
        /// </summary>
        private IList<IRecord> GetChildRecords()
        {
            return recArray.ToList<IRecord>();
        }

        // The name is the index of the record in the set.
        public override INode GetChild(string name)
        {
            // Names are decimal record indexes; for example, "2" returns the third record. Names
            // containing any non-digit character, such as "-1" or "+2", return null, and so do
            // indexes at or beyond the count. The default record is therefore unreachable here,
            // unlike in GoToNextNodeByName.
            if (!IsDigital(name))
            {
                return null;
            }

            int childIndex = Convert.ToInt32(name, CultureInfo.InvariantCulture);
            if((childIndex >= 0) && (childIndex < recArray.Count))
            {
                return recArray[childIndex];
            }
            else
            {
                return null;  
            }
        }

        /// <summary>
        ///  Get child by its index, throws if not found.
        /// </summary>
        public override TNode GetChildNotNull<TNode>(string name)
        {
            // Uses the same index rule as GetChild but throws on failure. A null, empty or
            // non-digit name throws with Invalid_Uuid, and an index outside the list throws with
            // the count in the message. A found record is returned through Cast<TNode>.
            if (string.IsNullOrEmpty(name) || !IsDigital(name))
            {
                throw new LegacyCommonException(CommonErrorCode.Invalid_Uuid, name);
            }

            int childIndex = Convert.ToInt32(name, CultureInfo.InvariantCulture);
            if ((childIndex >= 0) && (childIndex < recArray.Count))
            {
                return recArray[childIndex].Cast<TNode>();
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.FirstExtendedErrorCode, FormattableString.Invariant($"{childIndex} is out of range [0, {recArray.Count}] in {FullPath}"));
            }
        }

        /// <summary>
        /// Treats the name as a record UUID and resolves it through GetRecord, not as an index like
        /// GetChild. The two methods therefore test different kinds of names.
        /// </summary>
        public override bool IsExistingChild(string name)
        {
            return GetRecord(name) != null;
        }

        /// <summary>
        /// Swaps in a new empty list without detaching or disposing the old records; ClearRecords
        /// is the variant that does that cleanup. Clone uses this to start the copy empty.
        /// </summary>
        internal void InitializeRecords()
        {
            recArray = new List<BLRecord>();
            ValueChanged = true;
        }

        /// <summary>
        /// Appends without touching Parent or RecNum. Callers such as AddRecordInternal and
        /// AppendRecordsForConstruct set both before they call it.
        /// </summary>
        internal void AddRecord(BLRecord record)
        {
            if (record == null)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameter, "record");
            }
            recArray.Add(record);
            ValueChanged = true;
        }

        /// <summary>
        /// Inserts at a list position and marks the set as changed. The RecNum of later records
        /// stays stale until the caller runs UpdateRecNum or renumbers them itself.
        /// </summary>
        internal void InsertRecord(int index, BLRecord record)
        {
            if (record == null)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameter, "record");
            }
            recArray.Insert(index, record);
            ValueChanged = true;
        }

        /// <summary>
        /// Unlike the single-record helpers, this rejects an empty sequence as well as null. A
        /// zero-count move in MoveRecordInternal therefore ends here with an exception after its
        /// removal step did nothing.
        /// </summary>
        internal void InsertRecords(int index, IEnumerable<BLRecord> records)
        {
            if (records == null || !records.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameter, "records");
            }
            recArray.InsertRange(index, records);
            ValueChanged = true;
        }

        /// <summary>
        /// Does nothing on an empty set. Otherwise it throws OutOfRange for a bad index, and it
        /// clears Parent before removal only when Parent still points at this set. The record is
        /// not disposed.
        /// </summary>
        internal void RemoveRecord(int index)
        {
            if (recArray == null || recArray.Count == 0)
            {
                return;
            }
            if (index < 0 || index >= recArray.Count)
            {
                throw new LegacyCommonException(CommonErrorCode.OutOfRange, index.ToString());
            }
            RemoveParentInternalOfRecord(recArray[index]);
            recArray.RemoveAt(index);
            ValueChanged = true;
        }

        /// <summary>
        /// Removing a record that is not in the list is tolerated: List.Remove just returns false.
        /// Even then, the record's Parent is cleared if it named this set.
        /// </summary>
        internal void RemoveRecord(BLRecord record)
        {
            if (recArray == null || recArray.Count == 0)
            {
                return;
            }
            if (record == null)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameter, "record");
            }
            RemoveParentInternalOfRecord(record);
            recArray.Remove(record);
            ValueChanged = true;
        }

        /// <summary>
        /// Validates the whole range first. For example, index 3 with count 2 on five records
        /// passes (3+2=5), while count 3 throws. It then detaches each record from this set before
        /// one RemoveRange call. The records are not disposed.
        /// </summary>
        internal void RemoveRecords(int index, int count)
        {
            if (recArray == null || recArray.Count == 0)
            {
                return;
            }
            if (index < 0 || index + count > recArray.Count)
            {
                throw new LegacyCommonException(CommonErrorCode.OutOfRange, FormattableString.Invariant($"{nameof(index)}: <{index}>, {nameof(count)}: <{count}>"));
            }
            for (int i = index; i < index + count; i++)
            {
                RemoveParentInternalOfRecord(recArray[i]);
            }
            recArray.RemoveRange(index, count);
            ValueChanged = true;
        }

        /// <summary>
        /// Full teardown: each record is detached and disposed, the list is cleared, and all four
        /// dependency maps are emptied, because their entries refer to records and nodes that no
        /// longer belong to the set. Dispose calls this first.
        /// </summary>
        internal void ClearRecords()
        {
            if (recArray == null || recArray.Count == 0)
            {
                return;
            }
            foreach (BLRecord record in recArray)
            {
                RemoveParentInternalOfRecord(record);
                record.Dispose();
            }
            recArray.Clear();

            _refFieldDic?.Clear();
            _latNodeDic?.Clear();
            _latternRefRefRecord?.Clear();
            _latRecordByOrderDic?.Clear();
            ValueChanged = true;
        }

        /// <summary>
        /// Breaks the link only when the record's parent is this exact instance. A record whose
        /// Parent was already changed to another node keeps that parent.
        /// </summary>
        private void RemoveParentInternalOfRecord(BLRecord record)
        {
            if (record == null)
            {
                return;
            }

            INode myParent = record.Parent;
            if (ReferenceEquals(this, myParent))
            {
                record.Parent = null;
            }
        }
        #endregion

        #region BL Element operation
        /// <summary>
        /// Resolves a UUID string. An empty set, or a string that converts to Guid.Empty, yields
        /// null. The shared cache is checked first with this set's Identifier. On a miss, a linear
        /// search compares UUIDs ordinally, and when a record is found, every record of the set is
        /// put into the cache so later lookups for its siblings hit. If the record is not in the
        /// list either, the result is null and the cache is left alone.
        /// </summary>
        public IRecord GetRecord(string uuid)
        {
            if(recArray.Count == 0)
            {
                return null;
            }

            Guid guid = uuid.ToGuid();
            if (Guid.Empty == guid)
            {
                return null;
            }

            // Try find in cache at first
            IRecord retVal;

            if (!BlRecordCache.GetRecord(guid, Identifier, out retVal) || retVal == null)
                {
                    // SingleOrDefault throws if two records share the UUID, so UUIDs must be
                    // unique within the set for this lookup to work.
                    retVal = recArray.SingleOrDefault(r => uuid.Equals(r.UUID, StringComparison.Ordinal));

                if (retVal != null)
                {
                    AddRecordsIntoCache();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Before caching, each record's internal parent link is synchronised with its Parent, so
        /// the cached entries match the current tree.
        /// </summary>
        private void AddRecordsIntoCache()
        {
            foreach (BLRecord record in recArray)
            {
                record.SyncParentInternalWithParent();
                BlRecordCache.AddIntoCache(record.UUID.ToGuid(), record);
            }
        }
        /// <summary>
        /// Indexer: get the IField by Recoder num and field subpath.
        /// </summary>
        /// <param name="num"></param>
        /// <param name="subPath"></param>
        /// <returns></returns>
        public IField this[int num, string subPath]
        {
            get
            {
                // Returns the field at subPath inside record num. The record's own indexer is
                // tried first; if it gives null, GetField resolves the path. A node that is found
                // but is not a field becomes null through the as cast and does not fall back. An
                // out-of-range number logs warning BC3000 and returns null. No order dependency is
                // registered, unlike the single-int indexer.
                if (num >= 0 && num < recArray.Count)
                {
                    INode child = recArray[num][subPath];
                    return child != null ? child as IField : recArray[num].GetField(subPath);
                }
                else
                {
                    // something wrong. Does constraints execute averything
                    BlLogManager.GetLogger("Core_Logger").Warn("BC3000", "Record number is overflow when access field");
                    return null;
                }
            }
        }

        // Get one node by numbers
        public IRecord this[int num]
        {
            get
            {
                IRecord rec = null;
                if (num >= 0 && num < recArray.Count)
                {
                    rec = recArray[num];
                }
                if (rec != null)
                {
                    CheckAndAddDependencyForRecordOrderChange(rec);
                }

                return rec;
            }
        }
          
        // Get one list of nodes by special path.
        public IList<IField> this[string subPath]
        {
            get
            {
                // Builds one entry per record, in record order, so the list has TotalNum entries
                // and may contain nulls. A plain name is looked up directly in each record and
                // cast to IField; a path containing "/" is resolved with GetField instead.
                IList<IField> lst = new List<IField>();

                if (!subPath.Contains("/"))
                {
                    foreach (BLRecord rec in recArray)
                    {
                        INode node = rec[subPath];
                        lst.Add(node as IField);
                    }
                }
                else
                {
                    foreach (BLRecord rec in recArray)
                    {
                        lst.Add(rec.GetField(subPath));
                    }
                }
                return lst;
            }
        }
        #endregion

        #region Compare/clone for IClientData
        /// <summary>
        /// Adds the record count under "TotalNum". this.Count() goes through GetEnumerator, which
        /// also registers a set-change dependency while constraints are validating. The default
        /// record takes no part in the comparison.
        /// </summary>
        public override IDictionary<string, object> ComparablePropertyInfo()
        {
            IDictionary<string, object> retValue = base.ComparablePropertyInfo();
            retValue.Add("TotalNum", this.Count());

            // r.t design, do not clone the default records.
            return retValue;
        }
        #endregion

        #region Visitor Access
        /// <summary>
        /// Walks the structure instead of the data: only the default record is visited between the
        /// header and closing calls, so the visitor sees each column once, even when the set has no
        /// records.
        /// </summary>
        public override void AcceptStructureOnly(Visitor v)
        {
            v.VisitRecSetHeader(this);

            defRecord.AcceptStructureOnly(v);

            v.VisitRecSet(this);
        }

        /// <summary>
        /// Walks upward: this set is visited first, and for an embedded set the parent node
        /// continues the walk. Sets of any other type stop here.
        /// </summary>
        public override void AcceptFromLeaf2Top(Visitor v)
        {
            v.VisitRecSet(this);

            if (RecSetType == SetType.EmbeddedSet)
            {
                (Parent as BLNode).AcceptFromLeaf2Top(v);
            }
        }
        #endregion

        #region Reference - Set Max/Min/Synchronize & Free
        //Do memory management 
        internal override void Reset2InitStatus()
        {
            //Clear Stored information
            base.Reset2InitStatus();

            // Only the reference-field map and the whole-set reader map are cleared here. The
            // record-order and UUID maps keep their entries, unlike in ClearRecords.
            if (_refFieldDic != null)
            {
                _refFieldDic.Clear();
            }

            if (_latNodeDic != null)
            {
                _latNodeDic.Clear();
            }
        }
        #endregion

        #region DefRecord/Constraint
        /// <summary>
        /// Access min/max/duplicated constraint info
        /// </summary>
        [Constraint("MinNum")]
        public ConsMethodInfo ConMinNumConstraint
        {
            // The MinNum getter passes the stored minimum to this method by reference, so the
            // method can replace it; this happens in every operation mode.
            get
            {
                return RetrieveSingleConsMethodInfo("MinNum");
            }
        }

        /// <summary>
        /// A single MaxNum method for the current data context, or null. The MaxNum getter runs it
        /// outside construct mode to adjust the stored maximum, and GetTotalNumOfSharedSet throws
        /// when one exists.
        /// </summary>
        [Constraint("MaxNum")]
        public ConsMethodInfo ConMaxNumConstraint
        {
            get
            {
                return RetrieveSingleConsMethodFromMultiplePerDataContext("MaxNum");
            }
        }

        /// <summary>
        /// CanMoveRecordUp passes each registered method the record to be moved. With no methods
        /// registered, moving up is allowed.
        /// </summary>
        [Constraint("MoveUp")]
        public IReadOnlyList<ConsMethodInfo> ConMoveUpConstraint
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("MoveUp");
            }
        }


        /// <summary>
        /// Used the same way as the MoveUp list, by CanMoveRecordDown.
        /// </summary>
        [Constraint("MoveDown")]
        public IReadOnlyList<ConsMethodInfo> ConMoveDownConstraint
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("MoveDown");
            }
        }

        /// <summary>
        /// The same name is compared with the manager's last checked property by AppendRecordEntry
        /// and by the dependency registration methods, which treat value setters specially.
        /// </summary>
        [Constraint("ActiveValueSetter")]
        public ConsMethodInfo ConActiveValueSetter
        {
            get
            {
                return RetrieveSingleConsMethodInfo("ActiveValueSetter");
            }
        }

        /// <summary>
        /// Used only by CanAppendRecordWithInput, which passes the weak-type field name and
        /// candidate value as one key-value pair.
        /// </summary>
        [Constraint("AddPrecheckByType")]
        public IReadOnlyList<ConsMethodInfo> ConAddPrecheckByType
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("AddPrecheckByType");
            }
        }

        /// <summary>
        /// Used by CanAppendRecordsExtension after the count check succeeds; the methods receive no
        /// record argument.
        /// </summary>
        [Constraint("AddPrecheck")]
        public IReadOnlyList<ConsMethodInfo> ConAddPrecheck
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("AddPrecheck");
            }
        }

        /// <summary>
        /// CanDelRecordsExtension runs these once per record and stops at the first failure.
        /// Configuring them together with DelMulPrecheck makes that method throw.
        /// </summary>
        [Constraint("DelPrecheck")]
        public IReadOnlyList<ConsMethodInfo> ConDelPrecheck
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("DelPrecheck");
            }
        }


        /// <summary>
        /// Receives the whole list of records to delete in one call, as the alternative to the
        /// per-record DelPrecheck methods.
        /// </summary>
        [Constraint("DelMulPrecheck")]
        public IReadOnlyList<ConsMethodInfo> ConDelPreCheckOfMul
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("DelMulPrecheck");
            }
        }

        // extension for new rules
        [Constraint("NewTopSetExtesion")]
        public ConsMethodInfo ConNewTopSetExtension
        {
            get
            {
                // The constraint name string is repeated in SetNewTopRecordDataExtension's
                // CallConstraint call, so the two must stay identical.
                return RetrieveSingleConsMethodFromMultiplePerDataContext("NewTopSetExtesion");
            }
        }

        [Constraint("NewFixupTopRecordExtension")]
        public ConsMethodInfo ConNewFixup_TopRecordExtension
        {
            get
            {
                // Run by SetNew_TopRecordExtension only for records created by the user; the
                // record is passed as the single argument.
                return RetrieveSingleConsMethodFromMultiplePerDataContext("NewFixupTopRecordExtension");
            }
        }

        [Constraint("NewFixupTopSetExtension")]
        public ConsMethodInfo ConNewFixup_TopSetExtension
        {
            get
            {
                // Run by SetNewFixup_TopSetExtension without arguments, and only for top-level
                // sets.
                return RetrieveSingleConsMethodFromMultiplePerDataContext("NewFixupTopSetExtension");
            }
        }

        #endregion

        #region Two dimension table
        public bool IsPerFixedTypeTable
        {
            get
            {
                // Becomes true only through the FixedTypeTableFieldName setter. Such tables skip
                // the maximum-count validation and the pool check in UIValid, and in WiMVO
                // configuration UITotalNum excludes their tiered-out records.
                return blRecSetInternal.isPerFixedTypeTable;
            }
        }
        #endregion

        #region Embedded weak type pool
        public bool IsEmbeddedWeakTypePool
        {
            // Enables the weak-type pool methods: GetTotalNumOfEmWeakTypeSetOfOneRecord and
            // GetEmMaxNumOfEmWeakTypeSet throw unless this is true, and ValidateMaxNum and
            // GetNewNumThresOfSet add a per-record limit when it is set.
            get { return blRecSetInternal._IsEmWeakTypePool; }
            set { blRecSetInternal._IsEmWeakTypePool = value; }
        }
        #endregion

        #region Lazy Constraints
        public override bool Visible
        {
            // AlwaysInVisible forces false whatever the base value is, while the setter writes the
            // stored flag unconditionally.
            get { return AlwaysInVisible ? false : base.Visible; }
            set { _blNodeInternal.Visible = value; }
        }
        #endregion

        #region Common Set Prop
        public bool IsWeakTypePool
        {
            get { return blRecSetInternal._WeakTypePool; }
            set { blRecSetInternal._WeakTypePool = value; }
        }
        #endregion

        #region Constraints Validity Check
        /// <summary>
        /// Decides set-level validity in this order. In set mode, a non-embedded set always passes.
        /// An empty embedded set passes unless the document is in WiMVO configuration; in that case
        /// it falls through to the count checks. An empty non-embedded set fails with the mandatory
        /// error when IsMandatory is set, passes when shareable, and otherwise checks only the
        /// minimum. A non-empty set gets the full count checks, and ValidateCounts may throw there
        /// if the configuration is inconsistent.
        /// </summary>
        public override bool ValidateConsInternal(INode self)
        {
            BLRecSet realSet = self as BLRecSet;
            if (realSet.Document.DocMode == DocMode.DocTypeSet && realSet.RecSetType != SetType.EmbeddedSet)
            {
                // always for not embedded set, no operation
                return true;
            }
            if (realSet.TotalNum == 0)
            {
                if (realSet.RecSetType == SetType.EmbeddedSet)
                {
                    // no check for an empty embedded set, unless current configuration is WiMVO
                    if (!realSet.DocumentInternal.IsCurConfiguationWiMVO)
                    {
                        return true;
                    }
                }
                else
                {
                    // No records available
                    if (IsMandatory)
                    {
                        // set cannot be empty even when default records are known.
                        SetInvalidErrorForSetInternal(CPSErrorCodes.ERROR_CPS_RECSET_IS_MANDATORY_SET, false, null);
                        return false;
                    }

                    if (IsShareableSet)
                    {
                        return true;
                    }

                    return ValidateMinNum(this);
                }
            }

            // TotalNum should between Max/Min
            if (!ValidateCountOfRecords(realSet))
            {
                return false;
            }
            return true;
        }

        public override bool ValidateConsExternal(INode self)
        {
            // Queues the proxy field first, which happens only in set-up dependency mode, and then
            // defers to the base checks.
            ValidateProxyFieldUponLoading();
            return base.ValidateConsExternal(self);
        }
        #endregion

        #region Common Interface
        // release managed resource. Do not release parent
        protected override void Dispose(bool disposing)
        {
            // Cleans up in this order: records, proxy field, default record, then the base class.
            // Nulling the fields makes a repeated call skip them, and ClearRecords returns early
            // on an empty list. The parent is not released.
            ClearRecords();
            if (proxyField != null)
            {
                proxyField.Dispose();
                proxyField = null;
            }
            if (defRecord != null)
            {
                defRecord.Dispose();
                defRecord = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private methods
        // Get child with subset automatically
        // unsafe API, do not use outside
        protected override BLNode GoToNextNodeByName(String name)
        {
            // Unlike GetChild, this parses with Int32.TryParse, so "-1" resolves to the default
            // record. Other out-of-range numbers and non-numeric names give null.
            int ipos;
            if (Int32.TryParse(name, out ipos))
            {
                if (ipos >= recArray.Count || ipos < 0)
                {
                    if (ipos == DEFAULT_RECNUM)
                    {
                        return defRecord;
                    }
                    else
                    {
                        return null;
                    }
                }
                return recArray[ipos];
            }
            return null;
        }
        #endregion

        #region IRecSetOperation Members

        /// <summary>
        /// Added into interface
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool CanAppendRecords(int num)
        {
            // Radio-specific sets never allow appends. Otherwise, RecSetOperation must allow num
            // more records before the AddPrecheck constraints are consulted; a failed count check
            // returns false without running them.
            if(IsRadioSpecific)
            {
                return false;
            }

            MagResult result = RecSetOperation.CheckIfAllowToAdd(this, num);
            if (result.Success)
            {
                return CanAppendRecordsExtension();
            }
            else
            {
                return result.Success;
            }            
        }

        public KeyValuePair<string, IList<string>> GetAvailableWeakTypes(bool bNeedPrecheck)
        {
            // Requires a weak-type field name and a list field of that name in the default record;
            // otherwise it throws. The result pairs the field name with the names of the currently
            // visible choices. With bNeedPrecheck, each name is kept only if
            // CanAppendRecordWithInput accepts it. That filter is lazy and runs once per choice
            // when ToList is called.
            if (string.IsNullOrEmpty(WeakTypeFieldName))
            {
                throw new LegacyCommonException(CommonErrorCode.ElementCheckingError, " not weak type recset");
            }
            else
            {
                IListField weakTypeField = defRecord.GetField(WeakTypeFieldName) as IListField;
                if (weakTypeField == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.ElementCheckingError, FormattableString.Invariant($" type field could not found for {WeakTypeFieldName}"));
                }
                //Query the current visible choices of the weak type field
                IEnumerable<string> availableTypesForWeakType = weakTypeField.ValueChoiceMap.Where(x => x.Value.Visibility).Select(x => x.Value.Name);
                if (bNeedPrecheck)
                {
                    availableTypesForWeakType = availableTypesForWeakType.Where(x => CanAppendRecordWithInput(new KeyValuePair<string, object>(WeakTypeFieldName, x)));
                }
                return new KeyValuePair<string, IList<string>>(WeakTypeFieldName, availableTypesForWeakType.ToList());
            }
        }
        
        /// <summary>
        /// Weak type records check
        /// </summary>
        /// <param name="typeFieldValue">Set type field name as key and the current State as value (this should belongs to the "already exist" state (not necessarily visible))</param>
        /// <returns>Whether a new record could be added with the typeFieldValue</returns>
        public bool CanAppendRecordWithInput(KeyValuePair<string, object> typeFieldValue)
        {
            // Checks that there is room for exactly one more record, then runs the
            // AddPrecheckByType methods with the type pair. consRet starts as true, so when no
            // such methods exist, every type passes once the count check succeeds.
            if (RecSetOperation.CheckIfAllowToAdd(this, 1).Success)
            {
                bool consRet = true;
                IReadOnlyList<ConsMethodInfo> consMethodInfoAddPreCheckByType = this.ConAddPrecheckByType;
                if (consMethodInfoAddPreCheckByType.Count > 0)
                {
                    CallConstraintSetPerAndRelationship(consMethodInfoAddPreCheckByType, "AddPrecheckByType", ref consRet, typeFieldValue, ConstraintLevel.RecordLevel);
                }
                return consRet;
            }
            return false;
        }

        /// <summary>
        /// Trigger new top record extension
        /// </summary>
        public bool SetNewTopRecordDataExtension(IRecord record)
        {
            // Records whose CreateRel is not CreateByUser make the check throw. Otherwise the
            // result is whatever CallConstraint returns for the NewTopSetExtesion method, with the
            // record as its only argument.
            if (CheckIfAllowRunNewTopRecordCons(record))
            {
                object ret = null;
                return CallConstraint(ConNewTopSetExtension, "NewTopSetExtesion", ref ret, new object[] { record }, ConstraintLevel.RecordLevel);
            }

            // return defaut value
            return false;
        }

        public bool SetNewFixup_TopRecordExtension(IRecord record)
        {
            if (CheckIfAllowRunNewTopRecordCons(record))
            {
                object ret = null;
                return CallConstraint(ConNewFixup_TopRecordExtension, "NewFixupTopRecordExtension", ref ret, new object[] { record }, ConstraintLevel.RecordLevel);
            }

            // return defaut value
            return false;
        }

        /// <summary>
        /// Throws unless this is a top-level set, then runs the fix-up method without a record
        /// argument.
        /// </summary>
        public bool SetNewFixup_TopSetExtension()
        {
            CheckIfAllowRunNewTopSetCons();
            object ret = null;
            return CallConstraint(ConNewFixup_TopSetExtension, "NewFixupTopSetExtension", ref ret, ConstraintLevel.RecordLevel);
        }

        private bool CanAppendRecordsExtension()
        {
            // In set mode, non-embedded sets skip the AddPrecheck methods. Otherwise, consRet
            // starts true and is changed only when at least one method is registered.
            if (Document.DocMode == DocMode.DocTypeSet && RecSetType != SetType.EmbeddedSet)
            {
                // alwasy true for not embedded set
                return true;
            }

            bool consRet = true;

            IReadOnlyList<ConsMethodInfo> consMethodInfoAddPreCheck = this.ConAddPrecheck;

            //Other instances which target the same constraint will overwrite.
            if (consMethodInfoAddPreCheck.Count > 0)
            {
                CallConstraintSetPerAndRelationship(consMethodInfoAddPreCheck, "AddPrecheck", ref consRet, ConstraintLevel.RecordLevel);
            }

            return consRet;
        }

        private bool CheckIfAllowRunNewTopRecordCons(IRecord record)
        {
            // Throws instead of returning false, so callers see a ConstraintFireException for
            // records not created by the user.
            if (record.CreateRel != CreateRelationship.CreateByUser)
            {
                throw new LegacyCommonException(CommonErrorCode.ConstraintFireException, "only for new adding record");
            }

            return true;
        }

        private void CheckIfAllowRunNewTopSetCons()
        {
            if (RecSetType != SetType.TopLevelSet)
            {
                throw new LegacyCommonException(CommonErrorCode.ConstraintFireException, "top set only, not for other set");
            }

            return;
        }

        public void AppendRecordsWoChildSet(int num)
        {
            // Only construct mode appends here. Edit and set-up dependency modes throw, and any
            // other mode returns without doing anything.
            if (DocOperationMode == OperationMode.Edit)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Add record in edit mode without embedded set");
            }
            else
            {
                if(DocOperationMode == OperationMode.Construct)
                {
                    AppendRecordsForConstruct(num);
                }
                else if(DocOperationMode == OperationMode.SetupDependency)
                {
                    throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Add record in set up dependency mode without embedded set");
                }
            }
        }

        public void AppendRecordsWiChildSet(int num)
        {
            // Edit and set-up dependency modes append checked default records, and construct mode
            // appends deep records. Any other mode does nothing.
            if (DocOperationMode == OperationMode.Edit)
            {
                AppendDefRecords(num, true);
            }
            else
            {
                if(DocOperationMode == OperationMode.Construct)
                {
                    AppendDeepRecordForConstruct(num);
                }
                else if (DocOperationMode == OperationMode.SetupDependency)
                {
                    AppendDefRecords(num, true);
                }
            }
        }

        public IRecord AppendRecordWoChildSetAndInputData(IList<KeyValuePair<string, object>> inputData)
        {
            // Construct mode only, and the input must contain at least one pair. Pairs with an
            // empty key are skipped. Each other key must name a string, list or integer field of
            // the new record; anything else, including a key that matches no field, throws. The
            // names of the fields set from input go to the default-value visitor, which runs after
            // the record has been added.
            if (DocOperationMode != OperationMode.Construct)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Add record in edit mode without embedded set");
            }
            if (inputData == null || inputData.Count == 0)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Add record in edit mode without embedded set");
            }

            BLRecord newRecord = RecSetOperation.NewOneDefaultRecordEmptyData(this);
            IList<string> setNames = new List<string>();
            foreach (var kvp in inputData)
            {
                if (!String.IsNullOrEmpty(kvp.Key))
                {
                    IField field = newRecord.GetField(kvp.Key);
                    if(field is IStrField || field is IListField || field is IIntegerField) //other types not supported yet
                    {
                        (field as IFieldHelper).SetFieldInternalValue(kvp.Value); // constraints shall be defined on target side
                        setNames.Add(field.Name);
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "input data error, or input data is not string/list/refer field");
                    }
                }
            }

            // RecNum is set to the current count before AddRecord, so the new record's number
            // equals its index; for example, it is 4 when four records already exist.
            newRecord.RecNum = recArray.Count;
            newRecord.Parent = this;
            AddRecord(newRecord);

            using (Visitor v = new SetNewRecordDefaultValue(setNames))
            {
                newRecord.Accept(v);
            }

            return newRecord;
        }

        public IRecord AppendRecordWiChildSetAndInputData(IList<KeyValuePair<string, object>> inputData)
        {
            // Edit mode only. A null list throws, but an empty list is accepted and just produces
            // a default record. Bool fields are allowed here in addition to string, list and
            // integer fields. The fields set from input are passed on as the ignore list, so the
            // reset in AppendRecordEntry leaves them alone.
            if (DocOperationMode != OperationMode.Edit)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "not supported upon current mode");
            }
            if (inputData == null)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameter, nameof(inputData));
            }

            BLRecord newRecord = RecSetOperation.NewOneDefaultRecordData(this);

            IList<string> ignoreFieldList = new List<string>();
            foreach (var kvp in inputData)
            {
                if (!String.IsNullOrEmpty(kvp.Key))
                {
                    IField field = newRecord.GetField(kvp.Key);
                    if (field is IStrField || field is IListField || field is IIntegerField || field is IBoolField) //other types not supported yet
                    {
                        (field as IFieldHelper).SetFieldInternalValue(kvp.Value); // constraints shall be defined on target side
                        ignoreFieldList.Add(field.Name);
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "input data error, or input data is not string/list/refer field");
                    }
                }
            }
            // The last record is captured before appending, because afterwards the new record
            // would be the one with the highest number.
            var lastInvisibleRecord = GetLastInvisibleRecord() as BLRecord;
            AppendRecordEntry(new BLRecord[] { newRecord }, AppendResetOperation.ResetAllFields, ignoreFieldList);
            FixRecNumToAvoidVisibleNumerationGap(lastInvisibleRecord, newRecord);
            return newRecord;
        }

        private IRecord GetLastInvisibleRecord()
        {
            // Picks the record with the highest RecNum and returns it only if it is not UIVisible.
            // An empty set or a visible last record gives null.
            var lastInvisibleRecord = ChildRecords?.OrderByDescending(x => x.RecNum).FirstOrDefault();
            if (lastInvisibleRecord != null && !lastInvisibleRecord.UIVisible)
            {
                return lastInvisibleRecord;
            }
            return null;
        }

        private void FixRecNumToAvoidVisibleNumerationGap(BLRecord lastInvisibleRecord, BLRecord newRecord)
        {
            // if last record is invisible and newly created one is visible then exchange their "RecNum" and recordList index
            // to avoid numeration gap for this sets records
            if (lastInvisibleRecord != null && newRecord != null && !lastInvisibleRecord.UIVisible && newRecord.UIVisible)
            {
                // Example: visible records 0 and 1, an invisible record 2, and a new visible
                // record numbered 3. After the swap, the new record holds 2 and the invisible one
                // holds 3. The invisible record is removed and reinserted at the end, so the list
                // order becomes 0, 1, new, invisible.
                var lastInvisibleRecordRecNum = lastInvisibleRecord.RecNum;
                lastInvisibleRecord.RecNum = newRecord.RecNum;
                newRecord.RecNum = lastInvisibleRecordRecNum;

                recArray.Remove(lastInvisibleRecord);
                recArray.Insert(ChildRecords.Count(), lastInvisibleRecord);
            }
        }

        public IRecord AppendRecordWiChildSet()
        {
            // Edit and set-up dependency modes append a checked default record, and construct mode
            // appends a deep record. Any other mode throws.
            if (DocOperationMode == OperationMode.Edit)
            {
                return AppendOneDefaultRecord(true);
            }
            else if(DocOperationMode == OperationMode.Construct)
            {
                return AppendOneDeepRecordForConstruct();
            }
            else if (DocOperationMode == OperationMode.SetupDependency)
            {
                return AppendOneDefaultRecord(true);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Document Mode unknown");
            }
        }

        public IRecord AppendRecordWiChildSetForSpecial()
        {
            // Same routing as AppendRecordWiChildSet, except that the default-record path uses
            // AppendRecordEntryNoCheck and skips the add-limit check.
            if (DocOperationMode == OperationMode.Edit)
            {
                return AppendOneDefaultRecord(false);
            }
            else if (DocOperationMode == OperationMode.Construct)
            {
                return AppendOneDeepRecordForConstruct();
            }
            else if (DocOperationMode == OperationMode.SetupDependency)
            {
                return AppendOneDefaultRecord(false);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Document Mode unknown");
            }
        }

        public IRecord AppendRecordWoChildSet()
        {
            // Only construct mode returns a record. Edit and set-up dependency modes throw
            // ModeNotSupported, and any other mode reaches the final ConfigurationError.
            if (DocOperationMode == OperationMode.Edit)
            {
                throw new LegacyCommonException(CommonErrorCode.ModeNotSupported, "Add record in edit mode without embedded set");
            }
            else
            {
                if(DocOperationMode == OperationMode.Construct)
                {
                    return AppendOneRecordForConstruct();
                }
                else if (DocOperationMode == OperationMode.SetupDependency)
                {
                    // cant add embedded set when "set up depending"
                    throw new LegacyCommonException(CommonErrorCode.ModeNotSupported, "Add record in set up dependency mode without embedded set"); 
                }
            }

            throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Document error");
        }

        public List<KeyValuePair<string, IRecord>> BatchCopySpecifiedRecords(List<IRecord> records)
        {
            List<KeyValuePair<string, IRecord>> recordsMap = new List<KeyValuePair<string, IRecord>>();
            // Edit mode only. Each source is cloned with a new UUID, marked CreateByUser and
            // collected. A single AppendRecordEntry call then checks room for all clones at once.
            // The returned pairs map each source UUID to its clone. Unlike CopySpecifiedRecord, no
            // swap to close visible numbering gaps is done.
            if (DocOperationMode == OperationMode.Edit)
            {
                List<BLRecord> cloneList = new List<BLRecord>();
                foreach (IRecord rec in records)
                {
                    // Clone
                    BLRecord newRecord = (rec as BLRecord).Clone() as BLRecord;
                    newRecord.ResetUuid();
                    newRecord._createRelationship = CreateRelationship.CreateByUser;
                    cloneList.Add(newRecord);
                    recordsMap.Add(new KeyValuePair<string, IRecord>(rec.UUID, newRecord));
                }
     
                AppendRecordEntry(cloneList.ToArray(), AppendResetOperation.ResetVirtualAndRadioField | AppendResetOperation.ResetFixTableTypeField | AppendResetOperation.ResetKeyFieldIfValOutOfRangeAndModifyDate);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Document mode error");
            }

            return recordsMap;
        }

        public IRecord CopySpecifiedRecord(IRecord record)
        {
            // Edit mode only. The clone gets a new UUID and is treated as user-created. The
            // returned record is read from the end of the list right after appending and before
            // FixRecNumToAvoidVisibleNumerationGap may move an invisible record behind it.
            if (DocOperationMode == OperationMode.Edit)
            {
                // Clone
                BLRecord newRecord = (record as BLRecord).Clone() as BLRecord;
                newRecord.ResetUuid();
                newRecord._createRelationship = CreateRelationship.CreateByUser;

                var lastInvisibleRecord = GetLastInvisibleRecord() as BLRecord;
                AppendRecordEntry(new BLRecord[] { newRecord }, AppendResetOperation.ResetVirtualAndRadioField | AppendResetOperation.ResetFixTableTypeField | AppendResetOperation.ResetKeyFieldIfValOutOfRangeAndModifyDate);
                BLRecord retRecord = recArray[recArray.Count - 1];
                FixRecNumToAvoidVisibleNumerationGap(lastInvisibleRecord, newRecord);
                return retRecord;
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Document mode error");
            }
        }

        internal IRecord AppendOneDefaultRecord(bool isCheck = true)
        {
            // Appends one checked default record and returns the last list entry, which is that
            // record.
            AppendDefRecords(1, isCheck);
            return recArray[recArray.Count - 1];
        }

        internal void AppendDefRecords(int num, bool isCheck = true)
        {
            // A num below 1 does nothing. isCheck chooses between AppendRecordEntry, which
            // enforces the add limit, and AppendRecordEntryNoCheck. Both reset all fields of the
            // new records.
            if (num < 1)
            {
                return;
            }

            BLRecord[] newRecords = new BLRecord[num];
            for (int i = 0; i < num; i++)
            {
                newRecords[i] = RecSetOperation.NewOneDefaultRecordData(this);
            }

            if (isCheck)
            {
                AppendRecordEntry(newRecords, AppendResetOperation.ResetAllFields);
            }
            else
            {
                AppendRecordEntryNoCheck(newRecords, AppendResetOperation.ResetAllFields);
            }
        }

        public IRecord GetNoParentTopRecordForOperation(bool bNew)
        {
            // Creates an empty-data record that is neither added to the set nor given a Parent.
            // Virtual or radio-specific sets mark it CreateVirtual; otherwise bNew chooses
            // CreateByUser or CreateByOperation.
            BLRecord record = RecSetOperation.NewOneDefaultRecordEmptyData(this);

            if (IsVirtual || IsRadioSpecific)
            {
                record._createRelationship = CreateRelationship.CreateVirtual; // Cannot ResetVirtual and radio field
            }
            else if (bNew)
            {
                record._createRelationship = CreateRelationship.CreateByUser; // TopSet Extension
            }
            else
            {
                record._createRelationship = CreateRelationship.CreateByOperation;
            }

            return record;
        }

        internal void AppendRecordsForConstruct(int num)
        {
            // Construct-mode path without checks, locking or undo. Each empty-data record gets a
            // RecNum equal to its index, is given this set as parent and appended, and then a
            // fresh visitor sets its defaults.
            for (int i = 0; i < num; i++)
            {
                BLRecord newRecord = RecSetOperation.NewOneDefaultRecordEmptyData(this);
                newRecord.RecNum = recArray.Count;

                newRecord.Parent = this;
                AddRecord(newRecord);

                using (Visitor v = new SetNewRecordDefaultValue())
                {
                    newRecord.Accept(v);
                }
            }
        }

        public IRecord AppendEmRecordForOperation(bool bNew)
        {
            // Appends directly through AddRecord. It bypasses limit checks, undo and
            // OnRecSetChanged, and applies no default-value visitor. The creation relation follows
            // the same rule as GetNoParentTopRecordForOperation.
            BLRecord newRecord = RecSetOperation.NewOneDefaultRecordEmptyData(this);
            newRecord.RecNum = recArray.Count;

            newRecord.Parent = this;
            if (IsVirtual || IsRadioSpecific)
            {
                newRecord._createRelationship = CreateRelationship.CreateVirtual; // Cannot ResetVirtual and radio field
            }
            else if (bNew)
            {
                newRecord._createRelationship = CreateRelationship.CreateByUser; // TopSet Extension
            }
            else
            {
                newRecord._createRelationship = CreateRelationship.CreateByOperation;
            }

            AddRecord(newRecord);

            return recArray[recArray.Count - 1];
        }

        internal IRecord AppendOneRecordForConstruct()
        {
            AppendRecordsForConstruct(1);
            return recArray[recArray.Count - 1];
        }

        internal IRecord AppendOneDeepRecordForConstruct()
        {
            AppendDeepRecordForConstruct(1);
            return recArray[recArray.Count - 1];
        }

        internal void AppendDeepRecordForConstruct(int num)
        {
            // A num below 1 does nothing. The records come from the same factory that the
            // with-child-set paths use, and they go through AppendRecordEntryForConstruct, which
            // requires construct mode.
            if (num < 1)
            {
                return;
            }

            BLRecord[] newRecords = new BLRecord[num];
            for (int i = 0; i < num; i++)
            {
                newRecords[i] = RecSetOperation.NewOneDefaultRecordData(this);
            }

            AppendRecordEntryForConstruct(newRecords);
        }

        internal void AppendRecordEntryForConstruct(BLRecord[] newRecords)
        {
            // Construct mode only. It goes straight to AddRecordInternal with a full field reset
            // and no ignore list, so there is no locking, count check or undo command.
            if (!IsInConstructMode)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "document error");
            }

            AddRecordInternal(newRecords, AppendResetOperation.ResetAllFields, null);
        }

        // For cross instance swap.
        // This API is for cross instance swap only. You MUST NOT print out the exceptions.
        // You MUST NOT delete the records.
        public void AppendTopRecordsForOperation(IList<IRecord> newTopRecords)
        {
            // Every record must belong to a set with this set's name, or the call throws. Records
            // whose UUID is already present are skipped, and the call returns early when none
            // remain. The order backup visitor runs over each remaining record before it is
            // renumbered and reparented. If any of them was created by the user, out-of-range
            // fields are reset as well as virtual and radio fields.
            IList<IRecord> copyRecordsList = new List<IRecord>();
            foreach (IRecord record in newTopRecords)
            {
                if (record.RecSet.Name != this.Name)
                {
                    throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Document operation error");
                }

                IRecord existedRecord = GetRecord(record.UUID);
                if (existedRecord == null)
                {
                    copyRecordsList.Add(record);
                }
            }

            int copyRecordsCount = copyRecordsList.Count;

            if (copyRecordsCount == 0)
            {
                return;
            }

            using (RecordOrderBackUpVisitor recordOrderBackUpVisitor = new RecordOrderBackUpVisitor())
            {
                foreach (IRecord record in copyRecordsList)
                {
                    record.Accept(recordOrderBackUpVisitor);
                }
            }

            bool operationIsForNewTop = false;
            BLRecord[] copyRecords = new BLRecord[copyRecordsCount];
            for (int i = 0; i < copyRecordsCount; ++i)
            {
                copyRecords[i] = copyRecordsList[i] as BLRecord;
                copyRecords[i].RecNum = recArray.Count;
                copyRecords[i].Parent = this;
                if (copyRecords[i].CreateRel == CreateRelationship.CreateByUser)
                {
                    operationIsForNewTop = true;
                }
            }

            if (operationIsForNewTop)
            {
                // new top record : set default value, extension & fix up value
                AppendRecordEntry(copyRecords,
                    AppendResetOperation.ResetVirtualAndRadioField | AppendResetOperation.ResetOutOfRangeField);
            }
            else
            {
                AppendRecordEntry(copyRecords, AppendResetOperation.ResetVirtualAndRadioField);
            }

        }

        // Note: A document can be changed by instance only. We only provide 1 interface.
        //  Do not call this directly. Call AppendDefRecords instead.
        // If called directly, the "Set Loaded" logic would not execute.
        internal void AppendRecordEntry(BLRecord[] newRecords, AppendResetOperation resetActions, IList<string> IgnoreResetFieldList = null)
        {
            // Null or empty input does nothing. Under the document lock, construct mode throws,
            // the add limit is checked for all records at once, and then the add happens either
            // through an undo command or directly.
            if (newRecords == null || newRecords.Length == 0)
            {
                return;
            }

            try
            {
                _documentHelper.Lock();

                if (_documentHelper.IsInConstruct)
                {
                    throw new LegacyCommonException(CommonErrorCode.ModeNotSupported, "should use AppenddefaultRecordsForConstructor During loading, not edit  purpose interface.");
                }

        
                // While the last checked constraint property is "ActiveValueSetter", the add-limit
                // check is skipped, so such a constraint can add records even past the limit.
                if (ConManager.LastConsMethodInfoCheckProperty != "ActiveValueSetter")
                {
                    MagResult canAddResult = RecSetOperation.CheckIfAllowToAdd(this, newRecords.Length);

                    if (!canAddResult.Success)
                    {
                        canAddResult.ThrowException();
                    }
                }

                // With MarkForUndo, the AddRecordCommand carries the same arguments and performs
                // the add through AddRecordInternal when it is recorded. Otherwise the add runs
                // directly.
                if (MarkForUndo)
                {
                    Command addRecCmd = new AddRecordCommand(this, newRecords, resetActions, IgnoreResetFieldList);
                    _documentHelper.RecordCmd(addRecCmd); //It will call AddRecordInternal
                }
                else
                {
                    // Edit
                    AddRecordInternal(newRecords, resetActions, IgnoreResetFieldList);
                }
            }
            finally
            {
                _documentHelper.Unlock();
            }
        }

        internal void AppendRecordEntryNoCheck(BLRecord[] newRecords, AppendResetOperation resetActions, IList<string> IgnoreResetFieldList = null)
        {
            // Same as AppendRecordEntry but without the add-limit check;
            // AppendRecordWiChildSetForSpecial reaches it through AppendDefRecords(num, false).
            if (newRecords == null || newRecords.Length == 0)
            {
                return;
            }

            try
            {
                _documentHelper.Lock();

                if (_documentHelper.IsInConstruct)
                {
                    throw new LegacyCommonException(CommonErrorCode.ModeNotSupported, "should use AppenddefaultRecordsForConstructor During loading, not edit  purpose interface.");
                }

                if (MarkForUndo)
                {
                    Command addRecCmd = new AddRecordCommand(this, newRecords, resetActions, IgnoreResetFieldList);
                    _documentHelper.RecordCmd(addRecCmd); //It will call AddRecordInternal
                }
                else
                {
                    // Edit
                    AddRecordInternal(newRecords, resetActions, IgnoreResetFieldList);
                }
            }
            finally
            {
                _documentHelper.Unlock();
            }
        }

        /// <summary>
        /// Internal function, only for command
        /// </summary>
        /// <param name="newRecodList"></param>
        internal void AddRecordInternal(IList<IRecord> newRecodList, AppendResetOperation resetActions, IList<string> ignoreFieldList)
        {
            // Flags the action as AddFromZero when the set is empty before adding, so
            // OnRecSetChanged fires the set-loaded triggers. OperationalAction_Start reports
            // whether this call is the outermost operation, and that flag is handed back to
            // OperationalAction_End in the finally block.
            RecSetOperationAction actions = RecSetOperationAction.Add; 
            if (TotalNum == 0)
            {
                actions |= RecSetOperationAction.AddFromZero;
            }

            bool isTopLevel = OperationalAction_Start();
            IConsChecking consChecking = ConManager.ConsChecking;
            try
            {
                // Constraint checking stays off while records are appended and defaulted, so
                // partly initialised records are not validated. The finally block switches it back
                // on even if a visitor throws.
                consChecking.DisableConsChecking();
                using (Visitor visitor = new SetNewRecordDefaultValue(ignoreFieldList, resetActions))
                {
                    foreach (IRecord newRecord in newRecodList)
                    {
                        (newRecord as BLRecord).RecNum = recArray.Count;

                        // Each record takes the pre-add count as its RecNum (assigned just above)
                        // and gets this set as Parent before it is appended. The default-value
                        // visitor then walks a record that is already in place, and user-created
                        // records also get the NewTopSetExtesion method.
                        newRecord.Parent = this;

                        AddRecord(newRecord as BLRecord);

                        // Note !!! Has to disable _consCheck when above lines.
                        newRecord.Accept(visitor);

                        if (newRecord.CreateRel == CreateRelationship.CreateByUser)
                        {
                            SetNewTopRecordDataExtension(newRecord);
                        }
                    }
                }

                // The follow-up passes run only in edit mode: reference fields are fixed up, key
                // field values are fixed up, the set is notified, and then inner data is
                // processed.
                if (DocOperationMode == OperationMode.Edit)
                {
                    using (Visitor visitor = new FixValue_InapplicableRefField_Visitor(ignoreFieldList, resetActions))
                    {
                        foreach (IRecord newRecord in newRecodList)
                        {
                            newRecord.Accept(visitor);
                        }
                    }

                    // We are auto fixing up keyfield values, when adding new record (in case needed) via visitor SetNewRecordKeyFieldValueForLocalCopy
                    using (SetNewRecordKeyFieldValueForLocalCopy visitorNVK = new SetNewRecordKeyFieldValueForLocalCopy(resetActions))
                    {
                        foreach (IRecord newRecord in newRecodList)
                        {
                            newRecord.Accept(visitorNVK);
                        }
                    }

                    // The new records are the last newRecodList.Count entries of recArray, because
                    // each one was appended. For example, 2 new records in a set that now holds 7
                    // give GetRange(5, 2).
                    OnRecSetChanged(recArray.GetRange(recArray.Count - newRecodList.Count, newRecodList.Count), actions);
                    using (AddOperationInnerDataVisitor innerDataVisitor = new AddOperationInnerDataVisitor())
                    {
                        foreach (IRecord newRecord in newRecodList)
                        {
                            newRecord.Accept(innerDataVisitor);
                        }

                        innerDataVisitor.FinalRunRecSetChanged();
                    }
                }
            }
            finally
            {
                consChecking.EnableConsChecking();
                OperationalAction_End(isTopLevel);
            }
         
        }

        /// <summary>
        /// Puts deleted records back at the positions stored in their RecNum. Inserting in
        /// ascending RecNum order restores the layout. For example, after deleting records 2 and 4
        /// from six records, four remain; inserting the first at 2 and the second at 4 gives back
        /// the original order. records must not be empty, because the first record's RecNum is
        /// read.
        /// </summary>
        internal void RecoverDelRecords(BLRecord[] records)
        {
            RecSetOperationAction actions = RecSetOperationAction.Add;
            if (TotalNum == 0)
            {
                actions |= RecSetOperationAction.AddFromZero;
            }

            bool isTopLevel = OperationalAction_Start();

            try
            {
                int recNum = records[0].RecNum;
                foreach(BLRecord record in records)
                {
                    int index = record.RecNum;
                    InsertRecord(index, record);
                }

                // Renumbering starts at the first restored record's position, because records
                // before it did not move.
                UpdateRecNum(recNum);

                using (Visitor visitor = new RecoverVisitor())
                {
                    foreach (BLRecord newRecord in records)
                    {
                        newRecord.Accept(visitor);
                    }
                }

                if (DocOperationMode == OperationMode.Edit)
                {
                    OnRecSetChanged(records.ToList(), actions);
                }
            }
            finally
            {
                OperationalAction_End(isTopLevel);
            }
        }

        //This method shall not be open to outer, mainly for constructing a new client document.
        public bool RemoveNodeFromStructureAndRecords(string nodeName)
        {
            // Construct mode only. It returns false when the default record has no child of that
            // name. If the removed node is a top-level set, it is also removed from the document's
            // set registry after the data walk.
            if (!_documentHelper.IsInConstruct)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "do not allow remove node in edit mode");
            }

            //If no such node inside the recordset , return false
            if (!IsNodeInStructure(nodeName)) 
            {
                return false;
            }

            bool isTopSet = false;
            //1. Go to the default record, remove the node
            BLRecord defRecord = DefRecord as BLRecord;
            INode removedNode = defRecord.GetChild(nodeName);
            if (removedNode is IRecSet)
            {
                if ((removedNode as IRecSet).RecSetType == SetType.TopLevelSet)
                {
                    isTopSet = true;
                }
            }
            // The name is removed from the default record first. The visitor then starts from
            // TopRecSet and removes the node from every record of this set by name.
            defRecord.ChildrenMap.Remove(nodeName);
            //2. travel from top to other records , and remove the node in each record
            using (Visitor visitor = new RemoveNodeFromStructVisitor(Name, nodeName))
            {
                TopRecSet.Accept(visitor);
            }

            // Take care of the removed node
            if (isTopSet)
            {
                _documentHelper.RemoveTopSetFromDicSet(nodeName);
            }
            return true;
        }

        //This method shall not be open to outer, mainly for constructing a new client document.
        public bool AddNodeToStructureAndRecords(INode node)
        {
            // Construct mode only. It returns false when a child of that name already exists. The
            // node is added to the default record, and the visitor, starting from TopRecSet, adds
            // it to each existing record of this set.
            if (!_documentHelper.IsInConstruct)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "do not allow add node in edit mode");
            }
            //If the node is already inside the recordset , return false
            if (IsNodeInStructure(node.Name)) 
            {
                return false;
            }

            //1. Go to the default record, add the node
            defRecord.AddChild(node);

            //2. travel from top to other records , and add the node in each record
            using (Visitor visitor = new AddNodeIntoStructVisitor(Name, node as BLNode))
            {
                TopRecSet.Accept(visitor);
            }
            return true;
        }

        #endregion

        #region IRecSet Members
        public SetType RecSetType
        {
            get { return blRecSetInternal._RecSetType; }
            set { blRecSetInternal._RecSetType = value; }
        }

        public NatureType RecSetNatureType
        {
            get { return blRecSetInternal._RecSetNatureType; }
            set { blRecSetInternal._RecSetNatureType = value; }
        }

        public bool IsWeakTypeTable
        {
            get
            {
                return blRecSetInternal.IsWeakTypeTable;
            }
        }

        public string WeakTypeFieldName
        {
            // Empty or null values are ignored by the setter. A non-empty value also sets
            // IsWeakTypeTable, and nothing here clears that flag again. The getter returns a copy
            // of the stored name.
            get { return String.Copy(blRecSetInternal.WeakTypeFieldName); }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    blRecSetInternal.IsWeakTypeTable = true;
                    blRecSetInternal.WeakTypeFieldName = value;
                }
            }
        }

        public bool AlwaysInVisible
        {
            get { return blRecSetInternal.alwaysInVisible; }
            set { blRecSetInternal.alwaysInVisible = value; }
        }

        public string FixedTypeTableFieldName
        {
            get
            {
                // Like WeakTypeFieldName: only non-empty values are stored, and each one also
                // turns on IsPerFixedTypeTable.
                return String.Copy(blRecSetInternal.fixedTypeTableFieldName);
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    blRecSetInternal.fixedTypeTableFieldName = value;
                    blRecSetInternal.isPerFixedTypeTable = true;
                }
            }
        }

        public List<string> ShareRecNumSetLst
        {
            // Names of the top sets that share one maximum. IsSharedMaxTopSet is true for a
            // top-level set with a non-empty list, and GetTotalNumOfSharedSet requires the list to
            // include this set's own name.
            get { return blRecSetInternal.shareRecNumSetLst; }
            set { blRecSetInternal.shareRecNumSetLst = value; }
        }

        public bool IsMandatory
        {
            get { return blRecSetInternal.isMandatory; }
            set { blRecSetInternal.isMandatory = value; }
        }

        public bool IsShareableSet
        {
            // When set, an empty non-embedded set passes validation without any minimum check,
            // unless it is also mandatory.
            get { return blRecSetInternal.isShareableSet; }
            set { blRecSetInternal.isShareableSet = value; }
        }

        public bool IgnoreMinNumValidation
        {
            // When set, ValidateCounts skips the min-related comparisons, and the count and pool
            // validations pass without checking numbers.
            get { return blRecSetInternal.ignoreMinNumValidation; }
            set { blRecSetInternal.ignoreMinNumValidation = value; }
        }

        public int MinNumOriginal
        {
            // Raw configured minimum, without the MinNum constraint. ValidateCounts uses it and
            // MaxNumOriginal only for the default-number checks and error text.
            get { return blRecSetInternal.minNum; }
        }

        public int MaxNumOriginal
        {
            get { return blRecSetInternal.maxNum; }
        }

        // Shall by used while get MinNumber
        public bool IsSharedMaxTopSet
        {
            get
            {
                // Only top-level sets can share a maximum; embedded and other set types always
                // return false here.
                if (RecSetType != SetType.TopLevelSet)
                {
                    return false;
                }
                return (null != ShareRecNumSetLst && ShareRecNumSetLst.Count > 0);
            }
        }

        public int DefaultNum
        {
            get { return blRecSetInternal.defaultNum; }
            set { blRecSetInternal.defaultNum = value; }
        }

        /// <summary>
        /// Max number
        /// </summary>
        public int MaxNum
        {
            // In set mode, top-level sets return the fixed 5000 regardless of configuration.
            // Otherwise the stored maximum is passed by reference to the MaxNum constraint, but
            // only outside construct mode. For example, a stored 10 that the constraint lowers to
            // 4 returns 4. Values above 20000 are logged as errors and still returned.
            get
            {
                // Set the maximum records for "Top Level Set" to a Large value upper bound upon set mode.
                if (Document.DocMode == DocMode.DocTypeSet && RecSetType == SetType.TopLevelSet)
                {
                    return TopSetMaxNumUponSetMode;
                }

                int maxNum = blRecSetInternal.maxNum;
                if (!_documentHelper.IsInConstruct)
                {
                    ConsMethodInfo maxInfo = ConMaxNumConstraint;
                    if (maxInfo != null)
                    {
                        CallConstraint(maxInfo, "MaxNum", ref maxNum, ConstraintLevel.RecordLevel);
                    }
                }

                if (maxNum > MaxNumThreshold)
                {
                    BlLogManager.GetLogger("Core_Logger").Error("[ElementChecking- BC2041]", FormattableString.Invariant($"{FullRelPath}: {maxNum} > {MaxNumThreshold}"));
                }

                return maxNum;
            }
            set
            {
                blRecSetInternal.maxNum = value;
            }
        }

        public int MinNum
        {
            // Unlike MaxNum, the constraint is consulted in every mode, including construct, and
            // there is no set-mode override or threshold warning.
            get
            {
                int minNum = blRecSetInternal.minNum;
                ConsMethodInfo minInfo = ConMinNumConstraint;
                if (minInfo != null)
                {
                    CallConstraint(minInfo, "MinNum", ref minNum, ConstraintLevel.RecordLevel);
                }

                return minNum;
            }
            set
            {
                blRecSetInternal.minNum = value;
            }
        }

        public int MaxPoolNum
        {
            // Embedded sets return the stored pool size directly. Other sets first require that
            // the pool size is not below the stored maximum, and throw otherwise.
            get
            {
                if (RecSetType == SetType.EmbeddedSet)
                {
                    return blRecSetInternal.maxPoolNum;
                }

                CheckRecSetMaxPoolNum(this);

                return blRecSetInternal.maxPoolNum;
            }
            set { blRecSetInternal.maxPoolNum = value; }
        }


        /// <summary>
        /// Compares only stored values. For example, max 10 with pool 8 throws, while pool 10 or
        /// more passes. A constraint-adjusted MaxNum plays no part here.
        /// </summary>
        private static void CheckRecSetMaxPoolNum(BLRecSet recSet)
        {
            // take the maximum values of numrateur. It indicates the total pool number
            if (recSet.blRecSetInternal.maxPoolNum < recSet.blRecSetInternal.maxNum)
            {
                // This should never happened.
                throw new LegacyCommonException(CommonErrorCode.ElementCheckingError, string.Format(CultureInfo.InvariantCulture, " [ElementChecking] {0} max pool number is not correct", recSet.Name));
            }
        }

        /// <summary>
        /// the possible max pool number
        /// </summary>
        public int PossbileMaxPoolNum
        {
            // For embedded sets, a leaf-to-top visitor computes a bound, and it replaces the
            // stored pool size only when the computation succeeds and the bound is smaller. For
            // example, a stored 20 and a computed 12 give 12. Other sets return the stored value.
            get
            {
                if (RecSetType == SetType.EmbeddedSet)
                {
                    using (PossbileMaxPoolNumVisitor visitor = new PossbileMaxPoolNumVisitor())
                    {
                        this.AcceptFromLeaf2Top(visitor);
                        if (visitor.CalcuateSucess)
                        {
                            int max = visitor.Result;
                            if (max < blRecSetInternal.maxPoolNum)
                            {
                                return max;
                            }
                        }
                    }
                }

                return blRecSetInternal.maxPoolNum;
            }
        }

        /// <summary>
        /// the currenter maximum pool number
        /// </summary>
        public int CurrentPoolNum
        {
            // Embedded sets ask the document for the pool count across instances; the out
            // parameter is not used. A shared-maximum top set sums all its sharing sets, and any
            // other set returns its own count.
            get
            {
                if (RecSetType == SetType.EmbeddedSet)
                {
                    int currentRecNum = -1;
                    return _documentInternal.GetCurrentEmSetPoolNumber(this, out currentRecNum);
                }
                else if (IsSharedMaxTopSet)
                {
                    return this.GetTotalNumOfSharedSet();
                }

                return this.TotalNum;
            }
        }

        /// <summary>
        /// Returns how many new record could be added based on the situation.
        /// 1, if MaxNum reached, return 0;
        /// 2, if this RecordSet is embedded set,
        /// </summary>
        /// <returns>new num -- can be 0</returns>
        public int GetNewNumThres()
        {
            // Requires a default record with at least one child, and rejects top-level sets in set
            // mode, because MaxNum there is the fixed 5000 and not a real limit.
            if (defRecord == null || defRecord.Children == null || defRecord.Children.Length == 0)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "no default records, document error");
            }
            if (RecSetType == SetType.TopLevelSet && Document.DocMode == DocMode.DocTypeSet)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Shall not check top recset upon set mode.");
            }

            return GetNewNumThresOfSet();
        }

        /// <summary>
        /// Return the total number of record of Share Set
        /// </summary>
        internal int GetTotalNumOfSharedSet()
        {
            // Requires a shared top set with no MaxNum constraint whose list names itself. It then
            // sums the counts of the listed sets, and names that do not resolve to a top-level set
            // add 0. For example, a list A, B, C where this is A with 3 records, B has 2 and C is
            // missing gives 5.
            if (!IsSharedMaxTopSet)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "not shared top set");
            }
            if (null != ConMaxNumConstraint)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "RecSet with shared set and max number cons");
            }
            if (!ShareRecNumSetLst.Contains(Name))
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Data error");
            }

            int totalNum = 0;
            foreach (string shareSetName in ShareRecNumSetLst)
            {
                if (shareSetName == Name)
                {
                    totalNum += this.TotalNum;
                }
                else
                {
                    IRecSet shareSet = GetRecSetOfTopLevel(shareSetName);
                    if (null != shareSet)
                    {
                        totalNum += shareSet.TotalNum;
                    }
                }
            }

            return totalNum;
        }

        /// <summary>
        /// only for em enumerator.
        /// </summary>
        public int GetTotalNumOfEmWeakTypeSetOfOneRecord()
        {
            // The count is delegated to the parent record, which must be a BLRecord; the method
            // throws unless the weak-type pool flag is set.
            if (!IsEmbeddedWeakTypePool)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "not wembedded weak type set, calling sequence error");
            }

            BLRecord topRecord = this.Parent as BLRecord;
            return topRecord.GetTotalNumOfEmWeakTypeSet();
        }

        /// <summary>
        /// only for em enumerator.
        /// </summary>
        public int GetEmMaxNumOfEmWeakTypeSet()
        {
            // Returns the largest original maximum among the sets directly under the parent
            // record. For example, sibling sets with maximums 3 and 5 give 5, and a parent with no
            // sets gives 0.
            if (!IsEmbeddedWeakTypePool)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "not wembedded weak type set, calling sequence error");
            }

            BLRecord topRecord = this.Parent as BLRecord;
            int emMaxNum = 0;
            foreach (INode node in topRecord.Children)
            {
                if (node is IRecSet)
                {
                    emMaxNum = Math.Max(emMaxNum, (node as IRecSet).MaxNumOriginal);
                }
            }
            return emMaxNum;
        }

        // internal function
        internal int GetNewNumThresOfSet()
        {
            // Returns the smallest remaining room, with 0 as soon as any limit is reached. For
            // example, MaxNum 10 with 7 records leaves 3. For an embedded weak-type pool, a
            // per-record room of 2 lowers it to 2. A pool of 20 holding 19 then leaves 1, so the
            // result is 1.
            int maxNum = this.MaxNum;
            int totalNum = 0;

            totalNum = TotalNum;

            Int32 newNumForCurSet = Math.Max(0, maxNum - totalNum);
            if (newNumForCurSet == 0)
            {
                return 0;
            }

            if (RecSetType == SetType.EmbeddedSet && IsEmbeddedWeakTypePool)
            {
                int maxEmNum = GetEmMaxNumOfEmWeakTypeSet();
                int totalEmNum = GetTotalNumOfEmWeakTypeSetOfOneRecord();
                Int32 newEmNumLeft = Math.Max(0, maxEmNum - totalEmNum);
                if (newEmNumLeft == 0)
                {
                    return 0;
                }
                newNumForCurSet = Math.Min(newNumForCurSet, newEmNumLeft);
            }
            
            int maxPoolNum = this.MaxPoolNum; // PossbileMaxPoolNum is not used by constraint
            int curPoolNumber = this.CurrentPoolNum;
            Int32 newNumLeft = Math.Max(0, maxPoolNum - curPoolNumber);
            if (newNumLeft == 0)
            {
                return 0;
            }

            return Math.Min(newNumLeft, newNumForCurSet);
        }

        public void ValidateCounts(int? minNum = null, int? maxNum = null, int? defaultNum = null)
        {
            bool ignoreMinNumValidation = this.IgnoreMinNumValidation;
            // A supplied argument replaces the effective value, and an omitted one falls back to
            // MinNum and MaxNum, which may run constraints. An omitted default falls back to the
            // effective minimum. For example, min 2, max 5 and no default checks 2 against 2 and
            // 5, then checks the stored default against the stored bounds.
            int eng_minNum = minNum != null ? minNum.GetValueOrDefault() : MinNum;
            int eng_maxNum = maxNum != null ? maxNum.GetValueOrDefault() : MaxNum;
            int eng_defaultNum = defaultNum.GetValueOrDefault(eng_minNum);

            int orginalMin = this.MinNumOriginal;
            int orginalMax = this.MaxNumOriginal;
            int orginalDefault = this.blRecSetInternal.defaultNum;

            // min/max limitation
            if (!ignoreMinNumValidation && eng_minNum > eng_maxNum)
            {
                throw new LegacyCommonException(CommonErrorCode.ElementCheckingError, FormattableString.Invariant($"[ElementChecking] {Name} min {eng_minNum} > max {eng_maxNum}. minOrginal {orginalMin}, maxOrginal {orginalMax}, defaultOrginal {orginalDefault}"));
            }

            // default limitation
            if (eng_defaultNum > eng_maxNum)
            {
                throw new LegacyCommonException(CommonErrorCode.ElementCheckingError,
                    FormattableString.Invariant($"[ElementChecking] {Name} defaultN {eng_defaultNum} > max {eng_maxNum}. minOrginal {orginalMin}, maxOrginal {orginalMax}, defaultOrginal {orginalDefault}"));
            }
            if (!ignoreMinNumValidation && eng_defaultNum < eng_minNum)
            {
                throw new LegacyCommonException(CommonErrorCode.ElementCheckingError,
                    FormattableString.Invariant($"[ElementChecking] {Name} defaultN {eng_defaultNum} < min {eng_minNum}. minOrginal {orginalMin}, maxOrginal {orginalMax}, defaultOrginal {orginalDefault}"));
            }

            // default no constraint value shall be in the scale of default Constraint
            if (defaultNum == null)
            {
                if (orginalDefault > orginalMax)
                {
                    throw new LegacyCommonException(CommonErrorCode.ElementCheckingError,
                        FormattableString.Invariant($"[ElementChecking] {Name} defaultOrginal {orginalDefault} > maxOrginal {orginalMax}. minOrginal {orginalMin}, maxOrginal {orginalMax}, defaultOrginal {orginalDefault}"));
                }
                if (!ignoreMinNumValidation && orginalDefault < orginalMin)
                {
                    throw new LegacyCommonException(CommonErrorCode.ElementCheckingError,
                        FormattableString.Invariant($"[ElementChecking] {Name} defaultOrginal {orginalDefault} < minOrginal {orginalMin}. minOrginal {orginalMin}, maxOrginal {orginalMax}, defaultOrginal {orginalDefault}"));
                }
            }
        }

        /// <summary>
        /// Ignore min num validation counts when the record set ignores min num validation.
        /// </summary>
        internal static bool IsAutoFixupRecsetWhenPacking(IRecSet recset)
        {
            // The check is the same flag as IgnoreMinNumValidation; it is used to pass both count
            // and pool validation without numbers.
            return recset.IgnoreMinNumValidation;
        }

        /// <summary>
        /// Validate the count of records   -- only for recordset
        /// </summary>
        private bool ValidateCountOfRecords(IRecSet recSet)
        {
            // ValidateCounts throws on inconsistent configuration before any record counts are
            // compared. After that, the minimum check always runs, while the maximum check is
            // skipped for fixed-type tables.
            ValidateCounts();

            if (IsAutoFixupRecsetWhenPacking(recSet))
            {
                return true;
            }

            if (!ValidateMinNum(recSet))
            {
                return false;
            }

            if (recSet.IsPerFixedTypeTable)
            {
                return true;
            }

            if (!ValidateMaxNum(recSet))
            {
                return false;
            }

            return true;
        }

        private bool ValidateMinNum(IRecSet recSet)
        {
            // A set that ignores minimums, or that is tiered out directly or through
            // PropertyUtility, always passes.
            if (recSet.IgnoreMinNumValidation)
            {
                return true;
            }

            if (recSet.TieredOut || PropertyUtility.GetTieredOutPropertyFromRecSet(recSet))
            {
                return true;
            }

            // A shortfall is accepted when the document is in WiMVO configuration and
            // GlobalUtility.CompareVersion ranks the set's original version above the document's
            // original configuration version. Otherwise the error is set with the current count
            // and the minimum as text, for example "1" and "3".
            if (recSet.TotalNum < recSet.MinNum)
            {
                // no check for other configruation number less than min number, if current configuration is WiMVO
                // the configuration version of this recodset less than the configuration version of document 
                if (recSet.DocumentInternal.IsCurConfiguationWiMVO
                    && GlobalUtility.CompareVersion(recSet.OriginalVersion, recSet.Document.OriginalConfigurationVersion) > 0)
                {
                    return true;
                }

                SetInvalidErrorForSetInternal(CPSErrorCodes.ERROR_CPS_RECSET_MIN_TABLE_NOT_REACHED, true, new string[] { recSet.TotalNum.ToString(CultureInfo.InvariantCulture), recSet.MinNum.ToString(CultureInfo.InvariantCulture) });
                return false;
            }
            return true;
        }

        private bool ValidateMaxNum(IRecSet recSet)
        {
            // Three separate limits, each setting its own error: the set's own maximum, the
            // per-record maximum of an embedded weak-type pool, and the combined count of a
            // shared-maximum top set compared against this set's MaxNum.
            if (recSet.TotalNum > recSet.MaxNum)
            {
                // Maximum records exceeded for: {0}; Current version has {1} while maximum is {2}
                SetInvalidErrorForSetInternal(CPSErrorCodes.ERROR_CPS_RECSET_MAX_TABLE_EXCEEDED, false, new string[] { recSet.Name, recSet.TotalNum.ToString(CultureInfo.InvariantCulture), recSet.MaxNum.ToString(CultureInfo.InvariantCulture) });
                return false;
            }

            if (IsEmbeddedWeakTypePool)
            {
                int emMaxNums = this.GetEmMaxNumOfEmWeakTypeSet();
                int emTotalNums = this.GetTotalNumOfEmWeakTypeSetOfOneRecord();
                if (emTotalNums > emMaxNums)
                {
                    // Weak Type Table: Maximum records exceeded for this type of record; Current version has {0} while maximum is {1}
                    SetInvalidErrorForSetInternal(CPSErrorCodes.ERROR_CPS_RECORD_MAX_TABLE_EXCEEDED, false, new string[] { emTotalNums.ToString(CultureInfo.InvariantCulture), emMaxNums.ToString(CultureInfo.InvariantCulture) });
                    return false;
                }
            }

            if (recSet.RecSetType != SetType.EmbeddedSet && IsSharedMaxTopSet)
            {
                int sumNum = GetTotalNumOfSharedSet();
                if (sumNum > recSet.MaxNum)
                {
                    // Share Maximum table: Current version has {0} while maximum is {1}
                    SetInvalidErrorForSetInternal(CPSErrorCodes.ERROR_CPS_SHARED_MAX_TABLE_EXCEEDED, false, new string[] { sumNum.ToString(CultureInfo.InvariantCulture), recSet.MaxNum.ToString(CultureInfo.InvariantCulture) });
                    return false;
                }
            }
            return true;
        }

        private bool ValidateMaxPoolNum(IRecSet recSet)
        {
            // Passes when minimums are ignored or the pool size is 0. For embedded sets, it fails
            // only when the document-wide pool count exceeds MaxPoolNum and this set's top record
            // number is at or beyond the position the document reports, so only the records from
            // that position on are flagged.
            if (IsAutoFixupRecsetWhenPacking(recSet))
            {
                return true;
            }

            if (this.MaxPoolNum == 0)
            {
                return true;
            }

            if (recSet.RecSetType == SetType.EmbeddedSet)
            {
                int currentRecNum = -1;
                int poolNum = _documentInternal.GetCurrentEmSetPoolNumber(this, out currentRecNum);
                if (poolNum > recSet.MaxPoolNum && TopRecord.RecNum >= currentRecNum)
                {
                    // Maximum Pool Size Exceeded for {0}; Current version has {1} while pool size is {2}
                    SetInvalidErrorForSetInternal(CPSErrorCodes.ERROR_CPS_RECSET_MAX_POOL_EXCEEDED, false, new string[] { poolNum.ToString(CultureInfo.InvariantCulture), recSet.MaxPoolNum.ToString(CultureInfo.InvariantCulture) });
                    return false;
                }
            }
            return true;
        }

        public void DelRecords(IList<string> uuidLst)
        {
            // Resolves every UUID before deleting anything; the first unknown UUID throws and no
            // record is removed.
            IList<IRecord> recordLst = new List<IRecord>();
            foreach (String uuid in uuidLst)
            {
                IRecord record = GetRecord(uuid);
                if (record == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.OutOfRange, String.Format(CultureInfo.InvariantCulture, "Invalid uuuid when deleted  try delete {0} ", uuid));
                }
                else
                {
                    recordLst.Add(record);
                }
            }

            DelRecordEntry(recordLst.ToRecordsArray());
        }

        public void DelRecordsInConstructMode(int start, int len)
        {
            // Construct mode only. start plus len must not exceed the count; for example, start 2
            // and len 3 on five records removes indexes 2 to 4. The records are detached but
            // neither disposed nor renumbered.
            if (!IsInConstructMode)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "Document mode error, del records for constructor, but not in edit mode");
            }
            if (start + len > TotalNum)
            {
                throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, String.Format(CultureInfo.InvariantCulture, "Invalid recnum when  try delete {0}: {1}, but totoal number is {2}", start, len, TotalNum));
            }

            RemoveRecords(start, len);
        }

        /// <summary>
        /// Shall not be called directly
        /// </summary>
        /// <param name="recordLst"></param>
        public void DelRecords(IList<IRecord> recordLst)
        {
            // Outside construct mode, deletion goes through DelRecordEntry with its checks and
            // undo. In construct mode each record is simply detached, with no notification, and
            // the remaining records are renumbered from 0.
            if (!_documentHelper.IsInConstruct)
            {
                DelRecordEntry(recordLst.ToRecordsArray());
            }
            else
            {
                foreach (IRecord record in recordLst)
                {
                    RemoveRecord(record as BLRecord);
                }
                UpdateRecNum(0);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="start">index start</param>
        /// <param name="num">the number of record which will be deleted</param>
        public void DelRecords(int start, int num)
        {
            // A num of 0 returns before any validation. A num that runs past the end is clamped;
            // for example, start 3 and num 10 on five records deletes indexes 3 and 4. Negative
            // values and a start at or beyond the count throw.
            if (num == 0)
            {
                return;
            }

            List<BLRecord> recordList = new List<BLRecord>();

            int totalNum = this.recArray.Count;
            if (start < 0 || num < 0 || start >= totalNum)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidValue, "Can't delete record by speficied start/number");
            }

            int delNum = Math.Min(num, this.recArray.Count - start);
            recordList = this.recArray.GetRange(start, delNum);

            DelRecordEntry(recordList.ToArray());
        }

        public bool CanDelRecords(IList<string> uuidList, out CommonErrorCode errorCode)
        {
            // Radio-specific sets never allow deletes. If any UUID does not resolve, the call
            // fails with ApiCallingSequenceError before any check runs.
            errorCode = CommonErrorCode.NoError;
            if(IsRadioSpecific)
            {
                errorCode = CommonErrorCode.ApiCallingSequenceError;
                return false;
            }
            IList<IRecord>  recordList = GetRecordList(uuidList);
            if (recordList == null)
            {
                errorCode = CommonErrorCode.ApiCallingSequenceError;
                return false;
            }
            return CanDelRecords(recordList, out errorCode);
        }

        public bool CanDelRecords(IList<IRecord> recordList)
        {
            CommonErrorCode errorCode = CommonErrorCode.NoError;
            return CanDelRecords(recordList, out errorCode);
        }

        public bool CanDelRecords(IList<IRecord> recordList,out CommonErrorCode errorCode)
        {
            // The count-based check runs first and the constraint check runs only if it succeeds.
            // Either way, errorCode carries the ErrorID of the last result.
            MagResult precheckResult = RecSetOperation.CheckIfAllowToDelete(this, recordList.ToArray());
            if (precheckResult.Success)
            {
                precheckResult = CanDelRecordsExtension(recordList);
                errorCode = precheckResult.ErrorID;
                return precheckResult.Success;
            }
            else
            {
                errorCode = precheckResult.ErrorID;
                return false;
            }
        }

        // Extension AP - "CanDelRecords".
        // Purpose:
        // Checks, whether the given records can be deleted. 
        // Usually, this constraint is used for the check, whether the user can configure the object in the current situation or not.
        // Example: If a characteristic record needs the frequency, the frequency record cannot be deleted if characteristic records refer to it.  
        // Return value: result with success flag and the errorCode if any
        // one interface can only has one contraints suite
        MagResult CanDelRecordsExtension(IList<IRecord> recordList)
        {
            // Starts as success. In set mode, non-embedded sets skip constraints. When a
            // configured method vetoes, the result becomes NotAllowed. consRet is shared across
            // the loop, so one false value ends the check.
            MagResult result = new MagResult();
            result.Success = true;
            if (Document.DocMode == DocMode.DocTypeSet && RecSetType != SetType.EmbeddedSet) //For top level set under set up dependency mode, no check
            {
                return result;
            }

            bool consRet = true;

            IReadOnlyList<ConsMethodInfo> consMethodCanDelRecords = ConDelPrecheck;
            IReadOnlyList<ConsMethodInfo> consMethodCanDelRecordsOfMul = ConDelPreCheckOfMul;
            bool exitConsDelPrecheck = consMethodCanDelRecords.Count > 0;
            bool exitConsDelMulPrecheck = consMethodCanDelRecordsOfMul.Count > 0;
            if (exitConsDelPrecheck && exitConsDelMulPrecheck)
            {
                throw new LegacyCommonException(CommonErrorCode.ConstraintConfigurationError, "only allow one constraint type for one set");
            }

            if(exitConsDelPrecheck)
            {
                //Other instances which target the same constraint will overwrite.
                foreach (var inputVar in recordList)
                {
                    CallConstraintSetPerAndRelationship(consMethodCanDelRecords, "DelPrecheck", ref consRet, inputVar, ConstraintLevel.RecordLevel);
                    if(!consRet)
                    {
                        // one failure constraint shall break
                        result.Success = false;
                        result.ErrorID = CommonErrorCode.NotAllowed;
                        return result;
                    }
                }
            }
            else if(exitConsDelMulPrecheck)
            {
                CallConstraintSetPerAndRelationship(consMethodCanDelRecordsOfMul, "DelMulPrecheck", ref consRet, recordList, ConstraintLevel.RecordLevel);
                if (!consRet)
                {
                    // one failure constraint shall break
                    result.Success = false;
                    result.ErrorID = CommonErrorCode.NotAllowed;
                    return result;
                }
            }
            return result;
        }

        public void DelAllRecords()
        {
            // The local copy hides the field on purpose: Records returns a new list, so deleting
            // from the real recArray does not disturb the list being passed on.
            IList<IRecord> recArray = Records;

            if (!_documentHelper.IsInConstruct)
            {
                DelRecords(recArray);
            }
            else
            {
                DelRecordsInConstructMode(0, TotalNum);
            }
        }

        /// <summary>
        /// Shall not be called directly
        /// </summary>
        /// <param name="record"></param>
        public void DelRecord(IRecord record)
        {
            // Wraps the single record in a list and follows the same mode-dependent path as
            // DelRecords.
            DelRecords(new List<IRecord>() { record });
        }

        // Note: A document can be changed by instance only. We only provide 1 interface.
        // Do not call this directly. Call DelRecords() instead.
        // If called directly, the "Set UnLoaded" logic would not execute.
        internal void DelRecordEntry(BLRecord[] delRecords)
        {
            // Null or empty input does nothing. Deleting while validating in construct mode, or at
            // any time in construct mode, throws. Under the lock, only embedded sets outside
            // validation check the deletion limit, and then the delete either becomes an undo
            // command or runs directly.
            if (delRecords == null || delRecords.Length == 0)
            {
                return;
            }

            if (IsNodesValidatingOngoing && IsInConstructMode)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError,
                    String.Format(CultureInfo.InvariantCulture, "[ConsChecking -BC1008], Constraint try to add/delele records during loading -{0}", FullRelPath));
            }

            if (_documentHelper.IsInConstruct)
            {
                throw new LegacyCommonException(CommonErrorCode.ModeNotSupported, "should not delete record During loading, not edit  purpose interface.");
            }

            try
            {
                _documentHelper.Lock();

                // Not Do the delete check for a top record when loading
                if (RecSetType == SetType.EmbeddedSet && !IsNodesValidatingOngoing)
                {
                    MagResult canDelResult = RecSetOperation.CheckIfAllowToDelete(this, delRecords);
                    if (!canDelResult.Success)
                    {
                        canDelResult.ThrowException();
                    }
                }

                if (MarkForUndo)
                {
                    Command delRecCmd = new DelRecordCommand(this, delRecords);
                    _documentHelper.RecordCmd(delRecCmd);   //It will call DelRecordInternal
                }
                else
                {
                    DelRecordInternal(delRecords);
                }
            }
            finally
            {
                _documentHelper.Unlock();
            }
        }

        /// <summary>
        /// Returns the removed records, so undo can restore them later. Constraints are checked
        /// before and after the change unless nodes are being validated.
        /// </summary>
        internal BLRecord[] DelRecordInternal(BLRecord[] delRecods)
        {
            // make sure we dont allow delete the node while loading,second time.
            // the _loadingCheck flag will remain set if it was stopped from constraint.
            if (!IsNodesValidatingOngoing)
            {
                CheckConstraints();
            }

            if (delRecods.Length == 0)
            {
                return new BLRecord[] { };
            }

            List<BLRecord> retDelRecords = new List<BLRecord>();
            bool isTopLevel = OperationalAction_Start();

            try
            {
                // Do the Deleting
                foreach (BLRecord record in delRecods)
                {
                    RemoveRecord(record);
                    record.IsDeleted = true;
                    retDelRecords.Add(record);
                }

                // Renumbering from 0 closes the gaps left by removed records. For example,
                // removing index 1 from five records renumbers the remaining four to 0 to 3, and
                // outside construct mode each record whose number changed is recorded as
                // reordered.
                UpdateRecNum(0);

                if (DocOperationMode == OperationMode.Edit)
                {
                    foreach (BLRecord record in retDelRecords)
                    {
                        // Fix up refer fields selected on this deleted record.
                        IRecord topRecord = record.TopRecord;
                        foreach (BLRefField refField in record.ListAllReferFieldsInternal())
                        {
                            // Only fix refers in the current deleted top record.
                            if (refField.TopRecord == topRecord)
                            {
                                refField.DefaultValueSetterForReferRecordDelete(record.UUID);
                            }
                        }
                    }

                    // The changed-record list is null because the removed records are gone;
                    // dependents are found through the dependency maps instead.
                    OnRecSetChanged(null, RecSetOperationAction.Del);

                    // Visitor to delete inner data
                    using (Visitor visitor = new DeleteOperationInnerDataVisitor())
                    {
                        foreach (BLRecord record in retDelRecords)
                        {
                            record.Accept(visitor);
                        }

                        (visitor as DeleteOperationInnerDataVisitor).FinalRunRecSetChanged();
                    }
                }
            }
            finally
            {
                OperationalAction_End(isTopLevel);
                // The second constraint check runs after OperationalAction_End, so it sees the
                // finished operation.
                if (!IsNodesValidatingOngoing)
                {
                    CheckConstraints();
                }
            }

            return retDelRecords.ToArray();
        }

        #endregion

        #region RefField operation

        internal void AttachRefField(BLRefField refField)
        {
            // Reference fields on the default node are rejected in edit mode. Adding the same
            // field twice is ignored, and only the first add queues the nodes sensitive to the
            // referenced UUID.
            if (this.IsDefaultNode && Document.IsEditMode)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Refer Field access default record");
            }

            if (!refFieldDic.ContainsKey(refField))
            {
                refFieldDic.Add(refField, null);

                TriggerRefRecordSenstiveField(refField, refField.InternalValue);
            }
        }

        internal void DettachRefField(BLRefField refField)
        {
            // Removal is unconditional, and the sensitive nodes are queued even if the field was
            // never attached.
            refFieldDic.Remove(refField);

            TriggerRefRecordSenstiveField(refField, refField.InternalValue);
        }


        // Validate the field info
        internal void TriggerRefRecordSenstiveField(INode triggerNode, string recordUUID)
        {
            // Runs only in edit mode, and only for a value that passes IsUnqiueRecordIdentifier
            // and has registrations. Each registered node is queued with the triggering node as
            // the cause.
            if (DocOperationMode != OperationMode.Edit)
            {
                return;
            }

            if (!recordUUID.IsUnqiueRecordIdentifier())
            {
                return;
            }

            if (!latternRefRefRecord.Keys.Contains(recordUUID))
            {
                return;
            }

            HashSet<INode> nodeSensitiveToRefRecord = latternRefRefRecord[recordUUID];
            ConstraintManager manager = ConManager;

            foreach (INode node in nodeSensitiveToRefRecord)
            {
                manager.WillValidCheck(node as BLNode, triggerNode as BLNode);
            }
        }

        // e.g A--->Rec=3--->Rel where Rel originalOrderPos is 6
        //          And Rel is re-ordered by user:
        //          if latterValidateNodes does not exist -> Rel.validateRefer
        // -> refField.RecSet.addRefRecordSensitiveField(this)
        //          Then Trigger from Record(by order)-> Rel
        internal void AddRefRecordSensitiveField(string recordUUID, INode node)
        {
            // Creates the UUID entry on first use; adding a node that is already registered has no
            // effect.
            HashSet<INode> sensitiveNode = null;

            if (!latternRefRefRecord.Keys.Contains(recordUUID))
            {
                sensitiveNode = new HashSet<INode>();
                latternRefRefRecord.Add(new KeyValuePair<string, HashSet<INode>>(recordUUID, sensitiveNode));
            }
            else
            {
                sensitiveNode = latternRefRefRecord[recordUUID];
            }

            if (!sensitiveNode.Contains(node))
            {
                sensitiveNode.Add(node);
            }
        }

        // find the set each time the interface be used
        internal IList<IRefField> GetSpecifiedRecordReferences(IRecord record, string setName = null)
        {
            // Looks up each field's set through the field's grandparent. With no setName, fields
            // from every set count. Deleted fields are excluded, and _selRecord must be the very
            // same record instance.
            IList<IRefField> refFields = new List<IRefField>();
            foreach (IRefField refField in refFieldDic.Keys)
            {
                string fieldSetName = (((refField.Parent.Parent) as IRecSet).Name);
                if (string.IsNullOrEmpty(setName) || String.Equals(setName, fieldSetName, StringComparison.Ordinal))     // speical case
                {
                    if (!(refField as BLNode).IsDeleted && ((refField as BLRefField)._selRecord == record))
                    {
                        refFields.Add(refField);
                    }
                }
            }
            return refFields;
        }
        #endregion

        #region IConstraint Support
        /// <summary>
        /// Check dependency of set relationship. 
        /// List or update the node into latest InfluenceNodeDic(recordordInfluencedNodeDic) node while any constraints method be executed.
        /// </summary>
        internal void CheckAndAddDependencyForRecordOrderChange(IRecord record)
        {
            // Called when a record is read by index. It first lets the checker verify the access,
            // then registers the current validating node only while validation runs and dependency
            // registration is enabled. Nodes already reading the whole set, and fields inside the
            // read record itself, are not registered again. If the record belongs to the same
            // multi-record top set as the node, the checker also verifies that cross-record
            // access.
            ConstraintManager manager = ConManager;
            IConsChecking consCheck = manager.ConsChecking;
            consCheck.CheckIfDependsSetCorrect(manager.checkNode, record as BLNode, ConsCheckType.Record, manager.LastConsMethodInfo, manager.LastConsMethodInfoCheckProperty);

            //Sense position
            if (IsNodesValidatingOngoing && !IsDisableDepReg)
            {
                //Attach Value Setter Sense nodes
                if (manager.LastConsMethodInfoCheckProperty == "PassiveValueSetter" || manager.LastConsMethodInfoCheckProperty == "ActiveValueSetter")
                {
                    CurrentValidatingObj.AddValueSetterSensitiveNode(this);
                }

                //Record the node sensing by order
                if (CurrentValidatingObj is IField || CurrentValidatingObj is IRecord || CurrentValidatingObj is IRecSet)
                {
                    INode latNode = CurrentValidatingObj;

                    if (LatNodeDic.ContainsKey(latNode))
                    {
                        return; //LatestInfluenceRecordOrderedDic is for fields whose store  by other sets
                    }
                    // process the case crossed set belong to P/C relationship
                    if (latNode is IField && IfParentChildRelationship(record, latNode as IField))
                    {
                        return;
                    }
                    if (!LatRecordByOrderDic.Keys.Contains(record))
                    {
                        LatRecordByOrderDic.Add(record, new HashSet<INode>()); 
                    }

                    if (!LatRecordByOrderDic[record].Contains(latNode))
                    {
                        LatRecordByOrderDic[record].Add(latNode); //Record Influenced nodes					
                    }

                    if (IfDependSameMultipleTopRecord(record, latNode))
                    {
                        consCheck.CheckIfAllowToDependsOnSameTopSetTypeOtherInstance(latNode, record, manager.LastConsMethodInfo);
                    }
                }
            }
        }

        // Record the node currently validated as depending on this record set.
        internal void CheckAndAddDependencyForRecSetChange()
        {
            // Called when the whole set is read, for example when it is enumerated. The current
            // validating node is registered according to its kind: sets and records are stored
            // directly, and a record of this non-embedded set is also checked for self-dependency.
            // Fields are stored with a value, after the reference-field special cases.
            ConstraintManager manager = ConManager;
            IConsChecking consCheck = manager.ConsChecking;
            consCheck.CheckIfDependsSetCorrect(manager.checkNode, this, ConsCheckType.RecSet, manager.LastConsMethodInfo, ConManager.LastConsMethodInfoCheckProperty);

            if (IsNodesValidatingOngoing && !IsDisableDepReg)
            {
                string consConditionName = manager.LastConsMethodInfoCheckProperty;
                if (consConditionName == "PassiveValueSetter" || consConditionName == "ActiveValueSetter")
                {
                    CurrentValidatingObj.AddValueSetterSensitiveNode(this);
                }

                IRecSet recSet = CurrentValidatingObj as IRecSet;
                if (null != recSet)
                {
                    AttachLattenRecSetChange(recSet, null);
                    return;
                }

                IRecord rec = CurrentValidatingObj as IRecord;
                // Only for Rec get Set/invoke some method
                if (null != rec)
                {
                    if (rec.Parent == this
                        && (rec.Parent as IRecSet).RecSetType != SetType.EmbeddedSet)
                    {
                        //validateRec is supposed to be added into the recset.
                        consCheck.CheckIfAllowToDependsOnSelfMultipleTopRecords(rec, this, manager.LastConsMethodInfo);
                    }

                    AttachLattenRecSetChange(rec, null);
                    return;
                }

                IField field = CurrentValidatingObj as IField;
                if (null != field)
                {
                    BLRefField refField = field as BLRefField;

                    if (null != refField)
                    {
                        // A reference field that CheckIfAccessRecSetCorrect accepts for this set
                        // needs no registration, except during a Valid_PrependValue check. A
                        // reference field whose CurReferSetType equals this set's name throws. Any
                        // other field is registered.
                        if (refField.CheckIfAccessRecSetCorrect(this) && (consConditionName != "Valid_PrependValue"))
                        {
                            return;
                        }

                        if (refField.CurReferSetType == Name)
                        {
                            throw new LegacyCommonException(CommonErrorCode.ElementCheckingError, "Constraints logic issue");
                        }
                    }

                    object storeValueObj = null;
                    if (consConditionName != "PassiveValueSetter" && consConditionName != "ActiveValueSetter")
                    {
                        (field as IFieldHelper).GetFieldInternalValue();
                    }
                    AttachLattenRecSetChange(field, storeValueObj);

                    if (IfDependSameMultipleTopRecord(this, field))
                    {
                        consCheck.CheckIfAllowToDependsOnSelfMultipleTopRecords(field, this, manager.LastConsMethodInfo);
                    }
                }
            }
        }

        private void AttachLattenRecSetChange(INode node, Object value)
        {
            ConstraintManager manager = ConManager;
            // The checker may reject dependence on large sets before anything is stored. Sets and
            // records keep their first entry. Fields always take the latest value, so the stored
            // value reflects the most recent registration.
            manager.ConsChecking.CheckIfAllowToDependsOnLargeSet(node, this, manager.LastConsMethodInfo, manager.LastConsMethodInfoCheckProperty);

            // Sense Set: recset, recorder, 
            if (node is IRecSet || node is IRecord)
            {
                if (!LatNodeDic.ContainsKey(node))
                {
                    LatNodeDic.Add(node, value);  // null
                }
            }
            else if (node is IField)
            {
                if (!LatNodeDic.ContainsKey(node))
                {
                    LatNodeDic.Add(node, value);
                }
                else
                {
                    LatNodeDic[node] = value;
                }
            }
        }

        private bool IfParentChildRelationship(INode parentNode, INode childNode)
        {
            // Walks up from childNode through its Parents and returns true when it reaches
            // parentNode. If the field's direct parent is the document root, the walk does not
            // start and the result is false.
            INode ansterNode = childNode;

            while (childNode.Parent != Document.Root && ansterNode.Parent != null)
            {
                ansterNode = ansterNode.Parent;
                if (ansterNode == parentNode)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IfDependSameMultipleTopRecord(INode depNode, INode validateNode)
        {
            // The record set is taken from depNode itself when it is a set, and from its RecSet
            // otherwise. The result is true only when that set is top-level and is also the top
            // set of the validated node.
            IRecSet validateRecSet = null;

            if (depNode is IRecSet)
            {
                validateRecSet = depNode as IRecSet;
            }
            else
            {
                validateRecSet = depNode.RecSet;
            }

            if (validateRecSet.RecSetType == SetType.TopLevelSet &&
                (validateNode as BLNode).TopRecSet == validateRecSet)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check dependency for constraints extension class, which has only parameter without set context.
        /// parameter only, no set context
        /// </summary>
        internal static void TriggerNodeDependOnSpeRecordIfEmSetLoad(BLRecSet topRecSet, IRecord speRecord, IList<string> emSet)
        {
            // Used when embedded sets inside one record are loaded. Reference fields that select
            // the record, and nodes that read the record by order, are revalidated only if their
            // SensitiveSet names one of the loaded sets.
            IList<IRefField> referAms = topRecSet.GetSpecifiedRecordReferences(speRecord);
            if (null != referAms)
            {
                foreach (IRefField amRf in referAms)
                {
                    CheckIfNeedToValidate(amRf, emSet);
                }
            }

            if (topRecSet.LatRecordByOrderDic.Keys.Contains(speRecord))
            {
                HashSet<INode> latRecordRefers = topRecSet.LatRecordByOrderDic[speRecord];
                if (null != latRecordRefers)
                {
                    foreach (INode latRecordNode in latRecordRefers)
                    {
                        CheckIfNeedToValidate(latRecordNode, emSet);
                    }
                }
            }
        }

        private static void CheckIfNeedToValidate(INode node, IList<string> emSet)
        {
            // Nodes with no SensitiveSet are skipped. The first matching set name is enough, and
            // the node is then queued with no triggering node.
            BLNode realNode = node as BLNode;
            if (realNode.SensitiveSet == null)
            {
                return;
            }

            bool needReValideOrNot = false;
            foreach (string setName in emSet)
            {
                if (realNode.SensitiveSet.Contains(setName))
                {
                    needReValideOrNot = true;
                    break;
                }
            }
            if (!needReValideOrNot)
            {
                return;
            }

            ConstraintManager manager = realNode.ConManager;
            if (null != manager)
            {
                manager.WillValidCheck(realNode, null);
            }
        }


        /// <summary>
        /// Add ProxyField into Structure : only for embedded set
        /// </summary>
        public void AddProxyFieldIntoStructure(BLNodeConstData realBLNode, string nodeName)
        {
            // A null or empty name throws. Calling this again replaces any earlier proxy without
            // disposing it.
            if (String.IsNullOrEmpty(nodeName))
            {
                throw new InvalidOperationException("Not supported yet");
            }

            this.proxyField = new BLProxyNode(realBLNode) { Name = nodeName, AssociateSet = this };
        }

        /// <summary>
        /// Must validate the proxyField when the record set loaded under set up dependency mode
        /// </summary>
        public void ValidateProxyFieldUponLoading()
        {
            // Runs only when a proxy exists and the document is in set-up dependency mode; no
            // trigger is passed, so the validation is not propagated.
            if (this.proxyField == null)
            {
                return;
            }

            if (this.DocOperationMode != OperationMode.SetupDependency)
            {
                return;
            }

            // Validate proxyField --no propagation
            this.ConManager.WillValidCheck(this.proxyField, null);
        }

        /// <summary>
        /// triggered by validate value, such as scanConstraintValidityInDocNormalWay
        /// Set mode: BLDocumentSet.SetLoadingState -- SetState=>SetLoaded
        /// </summary>
        public void ValidateProxyFieldUponEdit(BLNode trigger)
        {
            // The edit-mode counterpart of ValidateProxyFieldUponLoading; it passes the triggering
            // node on to WillValidCheck.
            if (this.proxyField == null)
            {
                return;
            }
            if (this.DocOperationMode != OperationMode.Edit)
            {
                return;
            }

            // Validate proxyField
            this.ConManager.WillValidCheck(this.proxyField, trigger);
        }
        #endregion

        #region private variables
        [NonSerialized]
        private RecSetOperation recSetOperation = null;
        /// <summary>
        /// Created on first use and marked NonSerialized, so after deserialization the getter
        /// creates it again instead of failing on null.
        /// </summary>
        private RecSetOperation RecSetOperation
        {
            get
            {
                if (recSetOperation == null)
                {
                    recSetOperation = new RecSetOperation();
                }

                return recSetOperation;
            }
        }

        // All calls inside here should occur after all records have been added. Otherwise the user will be notified multiple time of the SetLoaded/SetUnloaded.
        internal void OnRecSetChanged(List<BLRecord> changedRecordList, RecSetOperationAction action, bool delayForBatch = false)
        {
            // Construct mode throws. In set-up dependency mode it proceeds only inside a running
            // constraint and logs BC3007. It then revalidates, in order: reference fields,
            // whole-set readers, order readers, the set itself unless deleted, key fields, the
            // changed records and the proxy. Add or Del recalculates pools, Add rechecks unloaded
            // references, and AddFromZero fires set-loaded triggers, while a non-batched Del that
            // emptied or deleted the set fires set-unloaded triggers. The list of reordered
            // records is cleared last.
            if (IsInConstructMode)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Error in edit mode");
            }

            ConstraintManager manager = ConManager;
            if (DocOperationMode == OperationMode.SetupDependency)
            {
                if (manager.LastConsMethodInfo == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Document error");
                }
                BlLogManager.GetLogger("Core_Logger").Error("[ElementChecking - BC3007 ]",
                    FormattableString.Invariant($"Constraints {manager.LastConsMethodInfo} handling recset {FullRelPath} has been changed during loading"));
            }

            bool isTopLevel = OperationalAction_Start();
            try
            {
                // invoke field validation
                TriggerReferFieldDependency();

                TriggerNodesDependOnRecSet();

                TriggerNodeDependOnRecord();

                if (!IsDeleted)
                {
                    manager.WillValidCheck(this, this);
                }

                SetKeyFieldsMgr.ValidateRecSetShallCheckKeyFields(this);

                TriggerChangedRecords(changedRecordList);

                if (proxyField != null)
                {
                    manager.WillValidCheck(proxyField, this);
                }

                if ((action & (RecSetOperationAction.Add | RecSetOperationAction.Del)) != 0)
                {
                    ReCalucatePoolNumIncludingInnerData();
                }

                if ((action & RecSetOperationAction.Add) == RecSetOperationAction.Add)
                {
                    UnloadReferRecordReChecking();
                }

                if ((action & RecSetOperationAction.AddFromZero) == RecSetOperationAction.AddFromZero)
                {
                    TriggerSetLoadedSensitiveNode();
                }
                else if ((action & RecSetOperationAction.Del) == RecSetOperationAction.Del
                    && !delayForBatch)
                {
                    if (TotalNum == 0 || IsDeleted)
                    {
                        TriggerSetUnloadSensitiveNode(new List<string>() { Name }, RecSetType, _documentHelper);
                    }
                }

                // Move to here, during validattion constraints can be run including 'set unloaded/loaded logic'
                if (_orderChangedRecords != null)
                {
                    _orderChangedRecords.Clear();
                }
            }
            finally
            {
                OperationalAction_End(isTopLevel);
            }
        }

        /// <summary>
        /// Collects the names of this set and every set inside it, then lets a document-wide
        /// visitor recheck references against that list of available sets.
        /// </summary>
        private void UnloadReferRecordReChecking()
        {
            ISet<string> availableSets = new HashSet<string>();
            using (GetAvailableSetNameVisitor visitor = new GetAvailableSetNameVisitor(availableSets))
            {
                Accept(visitor);
            }
            availableSets.Add(Name);

            using (Visitor visitor = new UnloadReferVisitor(availableSets))
            {
                Document.Root.Accept(visitor);
            }
        }

        /// <summary>
        /// An embedded set first recalculates its own pool count. The visitor then collects each
        /// distinct inner set found under the current records, and each of those pools is
        /// recalculated too.
        /// </summary>
        private void ReCalucatePoolNumIncludingInnerData()
        {
            if (RecSetType == SetType.EmbeddedSet)
            {
                _documentHelper.ReCalCulateSpeEmSetCurrentPoolNumber(this);
            }
            IList<IRecord> allRecords = null;
            if (allRecords == null)
            {
                allRecords = Records;
            }
            IList<IRecSet> recSets = new List<IRecSet>();
            using (GetUniqueSetTypeInnerSetDataVisitor visitor = new GetUniqueSetTypeInnerSetDataVisitor(recSets))
            {
                foreach (var item in allRecords)
                {
                    (item as BLNode).Accept(visitor);
                }
            }

            foreach (IRecSet set in recSets)
            {
                _documentHelper.ReCalCulateSpeEmSetCurrentPoolNumber(set);
            }
        }

        /// <summary>
        /// A null list, used for deletes and moves, skips this step. Otherwise each changed record
        /// is visited with a ValidateVisitor created with false.
        /// </summary>
        private static void TriggerChangedRecords(List<BLRecord> changedRecordList)
        {
            if (changedRecordList != null)
            {
                using (Visitor visitor = new ValidateVisitor(false))
                {
                    foreach (BLRecord rec in changedRecordList)
                    {
                        rec.Accept(visitor);
                    }
                }
            }
        }

        /// <summary>
        /// For embedded sets, only names that the document no longer finds anywhere count as
        /// unloaded, and nothing happens if none remain. For other set types, every given name is
        /// passed on. The visitor walks from the document root.
        /// </summary>
        public static void TriggerSetUnloadSensitiveNode(IList<string> setNameList, SetType recSetType, IBLDocumentHelper doc)
        {
            // Enumerate all interfaces which are depend on this  
            if (recSetType == SetType.EmbeddedSet)
            {
                var realEmSetNameList = setNameList.Where(emSet => doc.IfEmbeddedSetNotFoundInDoc(emSet));
                if (realEmSetNameList.Any())
                {
                    // Trigger the depend node to update status
                    using (Visitor visitor = new DepSetLUnoadValidateVisitor(realEmSetNameList.ToList(), doc))
                    {
                        (doc as IBLDocument).Root.Accept(visitor);
                    }
                }
            }
            else
            {
                using (Visitor visitor = new DepSetLUnoadValidateVisitor(setNameList, doc))
                {
                    (doc as IBLDocument).Root.Accept(visitor);
                }
            }
        }

        /// <summary>
        /// Gathers the names of this set and its inner sets. For an embedded set, names not found
        /// in another top set are treated as newly loaded across the document, while the rest are
        /// handled per record through TriggerNodeDependOnSpeRecordIfEmSetLoad. For other set types,
        /// every name is treated as newly loaded.
        /// </summary>
        private void TriggerSetLoadedSensitiveNode()
        {
            HashSet<string> nonPoolSetNameLst = new HashSet<string>();
            HashSet<string> setNameLst = new HashSet<string>();
            IList<string> poolSetNameLst = new List<string>();
            using (GetAvailableSetNameVisitor visitor = new GetAvailableSetNameVisitor(setNameLst))
            {
                Accept(visitor);
            }
            if (RecSetType == SetType.EmbeddedSet)
            {
                foreach (string setInPool in setNameLst)
                {
                    var realRecord = TopRecord;
                    if (_documentHelper.IfEmbeddedSetNotFoundInOtherTopSet(setInPool, realRecord))
                    {
                        nonPoolSetNameLst.Add(setInPool);
                    }
                    else
                    {
                        poolSetNameLst.Add(setInPool);
                    }
                }

                setNameLst.Clear();
            }
            else
            {
                nonPoolSetNameLst = setNameLst;
            }

            if (nonPoolSetNameLst.Count > 0)
            {
                // Trigger the depend node to update status
                using (Visitor visitor = new DepSetLoadValidateVisitor(this, nonPoolSetNameLst))
                {
                    Document.Root.Accept(visitor);
                }
            }
            if (poolSetNameLst.Count > 0) 
            {
                TriggerNodeDependOnSpeRecordIfEmSetLoad(TopRecSet as BLRecSet, TopRecord, poolSetNameLst);
            }
        }

        /// <summary>
        /// Iterates a snapshot of the non-deleted fields, so changes made to refFieldDic during
        /// OnRecsetChanged do not disturb the loop.
        /// </summary>
        private void TriggerReferFieldDependency()
        {
            if (refFieldDic == null || refFieldDic.Count == 0)
            {
                return;
            }

            IList<IRefField> refFields = refFieldDic.Keys.Where(f => ((f as BLRefField) != null) && !(f as BLRefField).IsDeleted).ToList();
            foreach (IRefField refField in refFields)
            {
                (refField as BLRefField).OnRecsetChanged();
            }

            refFields.Clear();
        }


        /// <summary>
        /// Only records that were deleted or reordered during the edit trigger their readers. Their
        /// node sets are then emptied, but the keys stay in the map.
        /// </summary>
        private void TriggerNodeDependOnRecord()
        {
            ConstraintManager manager = ConManager;
            foreach (IRecord record in LatRecordByOrderDic.Keys)
            {
                BLRecord recordBl = record as BLRecord;
                if (recordBl.IsDeleted || recordBl.IfOrderChangedDuringEdit()) // must be checked 
                {
                    if (null != manager)
                    {
                        foreach (INode node in LatRecordByOrderDic[record])
                        {
                            manager.WillValidCheck(node as BLNode, this);
                        }

                        LatRecordByOrderDic[record].Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Deleted nodes are skipped. Sets and records are always queued. A field is queued when
        /// its stored value is null or equal to its current internal value; other fields are passed
        /// over.
        /// </summary>
        private void TriggerNodesDependOnRecSet()
        {
            ConstraintManager manager = ConManager;
            foreach (INode node in LatNodeDic.Keys)
            {
                BLNode realNode = node as BLNode;
                if (!realNode.IsDeleted)
                {
                    if (node is IRecSet || node is IRecord)
                    {
                        if (null != manager)
                        {
                            manager.WillValidCheck(node as BLNode, this);
                        }
                        continue;
                    }
                    if (node is IField)
                    {
                        IField field = node as IField;
                        object newValue = (field as IFieldHelper).GetFieldInternalValue();
                        if (LatNodeDic[field] == null || (newValue.Equals(LatNodeDic[field])))
                        {
                            if (null != manager)
                            {
                                manager.WillValidCheck(node as BLNode, this);
                            }
                        }
                        continue;
                    }
                }
            }
        }

        #endregion

        #region Winstone/Wipac operation: Insert records
        public IRecord InsertRecordWiChildSet(int before)
        {
            // Edit mode inserts with undo and notification, and construct mode inserts a deep
            // record directly. Set-up dependency and any other mode throw.
            if (DocOperationMode == OperationMode.Edit)
            {
                return InsertOneRecordWithChildSet(before);
            }
            else if (DocOperationMode == OperationMode.Construct)
            {
                return InsertOneDeepRecordForConstruct(before);
            }
            else if (DocOperationMode == OperationMode.SetupDependency)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "insert record in set up dependency mode without embedded set");
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationError, "Document Operation Error");
            }
        }

        internal IRecord InsertOneDeepRecordForConstruct(int before)
        {
            // The new record takes position before, gets defaults, and the records after it are
            // renumbered. For example, inserting at 1 into five records shifts the old 1 to 4 up
            // to 2 to 5. No limit check or notification happens here.
            BLRecord rec = RecSetOperation.NewOneDefaultRecordData(this);

            rec.Parent = this;
            rec.RecNum = before;
            InsertRecord(before, rec);

            using (Visitor v = new SetNewRecordDefaultValue())
            {
                rec.Accept(v);
            }

            // Fix record order in array for idx* order
            for (int i = before + 1; i < recArray.Count; i++)
            {
                IRecord crec = recArray[i];
                if (crec.RecNum != i)
                {
                    (crec as BLRecord).RecNum = i;
                }
            }


            return rec;
        }

        internal IRecord InsertOneRecordWithChildSet(int before)
        {
            // After an undo command or a direct insert, the set is notified with the inserted
            // record as the changed list. The result is read back through the int indexer, which
            // also registers an order dependency.
            BLRecord newRecord = RecSetOperation.NewOneDefaultRecordData(this);

            if (MarkForUndo)
            {
                Command insertCmd = new InsertRecordCommand(this, before, newRecord);
                _documentHelper.RecordCmd(insertCmd); // It will call InsertRecordInternal
            }
            else
            {
                InsertRecordInternal(before, newRecord);
            }

            OnRecSetChanged(recArray.GetRange(before, 1), RecSetOperationAction.Add | RecSetOperationAction.ChangeOrder);
            return this[before];
        }


        internal BLRecord[] InsertRecordInternal(int before, BLRecord newRecord)
        {

            // before must be an existing index. For example, with five records 0 to 4 are accepted
            // and 5 throws, so appending uses the append methods. A set already at MaxNum also
            // throws. Records from before+1 on are then renumbered.
            if (!IsNodesValidatingOngoing)
            {
                CheckConstraints();
            }

            if (before < 0 || before >= recArray.Count || TotalNum == MaxNum)
                throw new LegacyCommonException(CommonErrorCode.InvalidValue, "Can't insert record");

            newRecord.RecNum = before;
            newRecord.Parent = this;
            InsertRecord(before, newRecord);

            UpdateRecNum(before + 1);

            return newRecord.ToRecordsArray();
        }
        #endregion

        #region IRecSet Members

        /// <summary>
        /// 
        /// only "numeration change operation" shall trigger this. Just changed the registered method.   This interface is hidden.
        /// 
        /// </summary>
        public override void RegisterForChangeInternal()
        {
            // Registration is the same as when the set is enumerated: the node being validated is
            // recorded as depending on the whole set.
            CheckAndAddDependencyForRecSetChange();
        }

        #endregion

        #region IDocument Sort Movement
        /// <summary>
        /// Wraps recArray's own enumerator, so the usual List rule applies: changing recArray
        /// during enumeration makes MoveNext throw InvalidOperationException.
        /// </summary>
        class RecordsEnumerator : IEnumerator<IRecord>
        {

            #region Member fields
            private readonly IEnumerator<BLRecord> ie;
            #endregion

            #region Constructor
            public RecordsEnumerator(BLRecSet reset)
            {
                ie = reset.recArray.GetEnumerator();
            }
            #endregion

            #region IEnumerator<IRecord> Members

            public IRecord Current
            {
                get
                {
                    return ie.Current;
                }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                ie.Dispose();
                GC.SuppressFinalize(this);
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return ie.Current;
                }
            }

            public bool MoveNext()
            {
                return ie.MoveNext();
            }

            public void Reset()
            {
                ie.Reset();
            }
            #endregion
        }

        // Orders records by their record number
        class SortByRecNumComparer : IComparer<BLRecord>
        {
            /// <summary>
            /// Orders by ascending RecNum using subtraction; for example, 2 against 5 gives -3, so
            /// the record numbered 2 comes first.
            /// </summary>
            public int Compare(BLRecord x, BLRecord y)
            {
                return x.RecNum - y.RecNum;
            }
        }

        public IEnumerator<IRecord> GetEnumerator()
        {
            // Each enumeration registers the node being validated as depending on the whole set
            // before any record is returned. This is how LINQ calls in constraint code, such as
            // Count() or Select(), become dependencies.
            CheckAndAddDependencyForRecSetChange();
            return new RecordsEnumerator(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            CheckAndAddDependencyForRecSetChange();
            return new RecordsEnumerator(this);
        }

        /// <summary>
        /// consRet starts true, so with no MoveUp methods moving is allowed; otherwise the methods
        /// decide, receiving the record.
        /// </summary>
        public bool CanMoveRecordUp(IRecord record)
        {
            // Default values
            bool consRet = true;


            // MoveUp constraint
            IReadOnlyList<ConsMethodInfo> consMethodInfoMoveUp = this.ConMoveUpConstraint;
            if (consMethodInfoMoveUp.Count > 0)
            {
                CallConstraintSetPerAndRelationship(consMethodInfoMoveUp, "MoveUp", ref consRet, record, ConstraintLevel.RecordLevel);
            }

            return consRet;
        }

        /// <summary>
        /// Mirror of CanMoveRecordUp for the MoveDown methods.
        /// </summary>
        public bool CanMoveRecordDown(IRecord record)
        {
            // Default values
            bool consRet = true;

            // OnMoveDown constraint
            IReadOnlyList<ConsMethodInfo> consMethodInfoMoveDown = this.ConMoveDownConstraint;
            if (consMethodInfoMoveDown.Count > 0)
            {
                CallConstraintSetPerAndRelationship(consMethodInfoMoveDown, "MoveDown", ref consRet, record, ConstraintLevel.RecordLevel);
            }

            return consRet;
        }
        // recNum represent index
        public void MoveRecord(int recNum, int offset)
        {
            // Moves a single record; offset is a signed position change, positive towards the end
            // of the list.
            MoveRecord(recNum, 1, offset);
        }

        public void MoveRecord(int index, int count, int offset)
        {
            // The touched range runs from the lower of the old and new positions. For example,
            // index 1, count 1, offset 2 covers indexes 1 to 3, and index 3, count 2, offset -1
            // covers indexes 2 to 4; a range running past TotalNum throws. The move then becomes
            // an undo command or runs directly.
            try
            {
                _documentHelper.Lock();

                // range of records touched by the move
                int rangeStart = 0;
                int rangeLength = 0;
                if (offset > 0)
                {
                    rangeStart = index;
                    rangeLength = count + offset;
                }
                else
                {
                    rangeStart = index + offset;
                    rangeLength = count - offset;
                }

                if (rangeStart >= 0 && rangeStart + rangeLength > TotalNum)
                {
                    throw new LegacyCommonException(CommonErrorCode.ApiCallingSequenceError, "move records, error");
                }

                if (MarkForUndo)
                {
                    Command recordSortCmd = new MoveRecordCommand(this, index, count, offset);
                    _documentHelper.RecordCmd(recordSortCmd); // It will call MoveRecordInternal
                }
                else
                {
                    MoveRecordInternal(index, count, offset);
                }

                // In construct mode no notification or constraint check follows. In the other
                // modes, dependents are revalidated with ChangeOrder and a null changed list, and
                // then constraints are checked unless nodes are being validated.
                if (DocOperationMode != OperationMode.Construct)
                {
                    OnRecSetChanged(null, RecSetOperationAction.ChangeOrder);

                    if (!IsNodesValidatingOngoing)
                    {
                        CheckConstraints();
                    }
                }
            }
            finally
            {
                _documentHelper.Unlock();
            }
        }
        /// <summary>
        /// 
        /// MoveRecordInternal expect scenario : 
        ///     records are {0,1,2,3,4,5}, move up: start := 1, len := 1, offset := 2
        ///     swap RECORDS from 1 to 3
        ///     records changed to be {0, 2, 3，1,4,5}
        /// </summary>
        internal void MoveRecordInternal(int index, int count, int offset)
        {
            // Invalid input returns silently without moving: a bad index, a zero offset, a block
            // running past the end, or a target that does not fit. A second example: index 3,
            // count 1, offset -2 turns {0,1,2,3,4,5} into {0,3,1,2,4,5}, and renumbering starts at
            // 1. Parent is set again because RemoveRecords cleared it.
            if (!IsNodesValidatingOngoing)
            {
                CheckConstraints();
            }

            if (index < 0 || index >= recArray.Count || offset == 0)
            {
                return;
            }

            if (index + count > recArray.Count)
            {
                return;
            }

            // newIndex is where the block starts after the move. It must leave room for all count
            // records, otherwise the call returns without moving anything.
            int newIndex = index + offset;
            if (newIndex < 0 || newIndex + count > recArray.Count)
            {
                return;
            }

            List<BLRecord> tempRecords = recArray.GetRange(index, count);

            RemoveRecords(index, count);

            InsertRecords(newIndex, tempRecords);
            foreach (BLRecord rec in tempRecords)
            {
                rec.Parent = this;
            }

            UpdateRecNum(Math.Min(index, newIndex));
        }

        public bool IsRecordOrderChangedDuringEdit(IRecord spRecord)
        {
            // Compares by reference against the records that UpdateRecNum collected since
            // OnRecSetChanged last cleared the list.
            if (_orderChangedRecords == null || _orderChangedRecords.Count == 0)
            {
                return false;
            }

            if (_orderChangedRecords.SingleOrDefault(T => ReferenceEquals(T, spRecord)) == spRecord)
            {
                return true;
            }

            return false;
        }

        public bool NeedSort(IComparer<IRecord> comparer)
        {
            // Returns true at the first adjacent pair that the comparer puts out of order. Fewer
            // than two records never need sorting.
            if (recArray.Count < 2)
            {
                return false;
            }

            for (int i = 0; i < recArray.Count - 1; i++)
            {
                if (comparer.Compare(recArray[i], recArray[i + 1]) > 0)
                {
                    return true;
                }
            }

            return false;
        }


        public void Sort(IComparer<IRecord> comparer)
        {
            // Constraints are checked before sorting unless nodes are being validated. The sort
            // then becomes an undo command or runs directly through SortInternal.
            if (!IsNodesValidatingOngoing)
            {
                CheckConstraints();
            }

            if (MarkForUndo)
            {
                Command recordSortCmd = new SortRecordCommand(this, comparer);
                _documentHelper.RecordCmd(recordSortCmd);
            }
            else
            {
                SortInternal(comparer);
            }
        }

        /// <summary>
        /// Sort the RecSet based on the order of records index, the records index are same as its record numbers
        /// </summary>
        internal void SortRecordsByRecNum()
        {
            // Restores list order from RecNum, which Clone needs after appending cloned records.
            recArray.Sort(new SortByRecNumComparer());
        }

        // No need to do Constraints Check Here. It will be done in Sort.
        internal List<BLRecord> SetRecNumByIdxNum()
        {
            // Unlike UpdateRecNum, this does not add to the reordered list. It returns the records
            // whose number changed, which SortByResult passes on as the changed list.
            List<BLRecord> changedRecords = new List<BLRecord>();
            for (int i = 0; i < recArray.Count; i++)
            {
                if (recArray[i].RecNum != i)
                {
                    changedRecords.Add(recArray[i]);
                    recArray[i].RecNum = i;
                }
            }
            return changedRecords;
        }

        internal void SortInternal(IComparer<IRecord> comparer)
        {
            List<IRecord> list = GetSortResult(comparer);
            SortByResult(list);
        }

        // It can convert a new list to the records. It is invoked after the order of list has changed.
        internal List<BLRecord> SortByResult(IList<IRecord> list)
        {
            // list must hold the same records as recArray, with the same count. Each slot is
            // overwritten in turn, numbers are realigned to indexes, and in edit mode only the
            // records whose number changed are revalidated.
            for (int i = 0; i < list.Count; i++)
            {
                recArray[i] = list[i] as BLRecord;
            }
            List<BLRecord> changedRecords = SetRecNumByIdxNum();

            if (DocOperationMode == OperationMode.Edit)
            {
                OnRecSetChanged(changedRecords, RecSetOperationAction.ChangeOrder);
            }
            return changedRecords;
        }
        internal List<IRecord> GetSortResult(IComparer<IRecord> comparer)
        {
            // Sorts a copy and leaves recArray untouched. List.Sort is not stable, so records that
            // the comparer treats as equal may come back in a different order.
            Converter<BLRecord, IRecord> converter = ConvertRecord;

            // Get a copy
            List<IRecord> retVal = recArray.ConvertAll(converter);

            // Sort the output
            retVal.Sort(comparer);

            return retVal;
        }

        internal List<IRecord> GetPreSortResult()
        {
            // Returns a copy of the records in their current order, with no sorting.
            Converter<BLRecord, IRecord> converter = ConvertRecord;

            // Get a copy
            List<IRecord> retVal = recArray.ConvertAll(converter);

            return retVal;
        }

        /// <summary>
        /// Identity conversion from BLRecord to IRecord, used with ConvertAll to build the copied
        /// lists.
        /// </summary>
        private static IRecord ConvertRecord(BLRecord rec)
        {
            return rec;
        }

        private void UpdateRecNum(int pos)
        {
            // Realigns RecNum with the index from pos onward. Outside construct mode, each record
            // whose number changes is added to _orderChangedRecords, which
            // TriggerNodeDependOnRecord and IsRecordOrderChangedDuringEdit read. A record may be
            // added more than once across operations until OnRecSetChanged clears the list.
            for (int i = pos; i < recArray.Count; i++)
            {
                IRecord rec = recArray[i];
                if (rec.RecNum != i)
                {
                    if (DocOperationMode != OperationMode.Construct)
                    {
                        if (null == _orderChangedRecords)
                        {
                            _orderChangedRecords = new List<IRecord>();
                        }
                        _orderChangedRecords.Add(rec);
                    }

                    (rec as BLRecord).RecNum = i;

                }
            }
        }

        #endregion

        #region Public static utility method
        public int UITotalNum
        {
            get
            {
                // In WiMVO configuration, fixed-type tables count only records that are not tiered
                // out. Every other case returns the full TotalNum.
                if (Document.IsCurConfiguationWiMVO && IsPerFixedTypeTable)
                {
                    return recArray.Count(record => !record.TieredOut);
                }
                else
                {
                    return TotalNum;
                }
            }
        }

        public override bool UIValid
        {
            get
            {
                // Resets the UI error on each read. A valid set is still UI-invalid when it is not
                // a fixed-type table, has records and fails ValidateMaxPoolNum; the error left in
                // _tempInvalidError moves into the UI error. An invalid set shows as valid when
                // IsCurDocumentUsed is false, or in instance mode when IsInheritedPBAUsed is
                // false. Otherwise it is invalid when tiered out, and in the remaining case the
                // result is the negation of Applicable.
                _uiInvalidError = null;
                if (Valid)
                {
                    if (!IsPerFixedTypeTable && (TotalNum > 0) && !ValidateMaxPoolNum(this))
                    {
                        // document.ValidateConsExternal is not clean InvalidError. Workaround...
                        _uiInvalidError = _tempInvalidError;
                        _tempInvalidError = null;
                        return false;
                    }

                    return true;
                }

                if (!IsCurDocumentUsed)
                {
                    return true;
                }

                if (Document.DocMode == DocMode.InstanceMode && !IsInheritedPBAUsed)
                {
                    return true;
                }

                // Invalid cases below:
                if (TieredOut)
                {
                    return false;
                }

                return !Applicable;
            }
        }

        public bool IsNodeInStructure(string nodeName)
        {
            // Throws when there is no default record, for example after Dispose. Otherwise it
            // checks only the default record's direct children by name.
            if(defRecord == null)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameter, "defRecord");
            }
            return defRecord.ChildrenMap.Keys.Contains(nodeName);
        }

        /// <summary>
        /// circle dependency (structure, data, odering)
        ///   you should not call this from structure access
        /// </summary>
        public IList<string> GetConstAvaiRefSetTypeLstOfRefField(string fieldName)
        {
            // The list is empty when the name is not in the structure. A child of that name that
            // is not a reference field would fail at the cast. The copy keeps callers from
            // changing the original list.
            IList<string> avaiRefSetTypeLstOfRefField = new List<string>();
            if (IsNodeInStructure(fieldName))
            {
                foreach (string item in (defRecord[fieldName] as IRefField).AvaiRefSetTypeLstOriginal)
                {
                    avaiRefSetTypeLstOfRefField.Add(item);
                }
            }
            return avaiRefSetTypeLstOfRefField;
        }

        #endregion

        #region Unique key API
        // get key field manager for the set after check access , for MIS tool.
        public KeyFieldSetManager SetKeyFieldsMgr
        {
            get
            {
                // Looked up from the document's key manager by this set's Name on each access, so
                // sets with the same name share a manager.
                return _documentHelper.DocKeyManager.GetKeyManagerOfSet(Name);
            }
        }

        /// <summary>
        /// Accessing any records' *data/odering and any data of the set*
        /// is safe during this interface call as long as this set access
        /// is from the constraint (otherwise  when get dup, AccessingOrerSensitiveNode shall be thrown)
        /// 
        /// !!!DUPLICATED data stored in a dic with key as duplicated: and reference to the node as reverse link. Client
        /// could easily find the node via the record it is on, and the field it is.
        /// </summary>
        public IList<Object> GetDupValueList(string keyFieldName, IRecSet curSet)
        {
            // check if current set is accessed correctly is done inside this interface.
            return SetKeyFieldsMgr.RetrieveDupData(keyFieldName, curSet);
        }

        /// <summary>
        /// This interface return NULL if some of the key field of this set has no value
        /// or is null. This may not be ideal, since client may expect to always have the field as key which has no
        /// value.
        /// </summary>
        /// <param name="curSet">present if this interface is called for ConstraintMangerService's use.</param>
        public HashSet<Object> GetDistValueList(string keyFieldName, IRecSet curSet)
        {
            // The key manager is asked first. Only when it returns null in edit mode is a fallback
            // built from curSet, not this set. If curSet's default record has a string field of
            // that name that is not a key field but has IsValueKeyFieldDefault set, the distinct
            // values across curSet's records are returned. Enumerating curSet this way also
            // registers a set dependency.
            HashSet<Object> distSetValue = SetKeyFieldsMgr.RetrieveDistData(keyFieldName, curSet);
            if (distSetValue == null && Document.IsEditMode)
            {
                // to local string which is not a key fields 
                IField keyFieldOfSet = (curSet as BLRecSet).defRecord.GetField(keyFieldName);
                if (keyFieldOfSet == null) return distSetValue;
                if ((keyFieldOfSet is IStrField) 
                    && !keyFieldOfSet.IsKeyField
                    && keyFieldOfSet.IsValueKeyFieldDefault)
                {
                    distSetValue = new HashSet<Object>(curSet.Select(record => ((record as INodeSet)[keyFieldName] as IStrField).Value).Distinct());
                }
            }


            return distSetValue;
        }
        #endregion

        public bool IsContainsRecset(string recsetName)
        {
            // Searches structure only, through the default records, so a nested set is found even
            // when no data records exist.
            using (FindRecsetVisitor visitor = new FindRecsetVisitor(recsetName))
            {
                AcceptStructureOnly(visitor);

                return visitor.FoundRecset != null;
            }
        }

        private IList<IRecord> GetRecordList(IList<string> uuidList)
        {
            // All or nothing: the first UUID that does not resolve makes the whole result null,
            // and CanDelRecords turns that into ApiCallingSequenceError.
            IList<IRecord> recordList = new List<IRecord>();
            foreach (string uuid in uuidList)
            {
                IRecord record = GetRecord(uuid);
                if (record == null)
                {
                    return null;
                }
                else
                {
                    recordList.Add(record);
                }
            }

            return recordList;
        }

        #region Staff related to data validation
        /// <summary>
        /// Charactor digital validation
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool IsDigital(string str)
        {
            // Every character must pass char.IsDigit. The loop continues after a failure, but the
            // result stays false. For example, "12" passes, while "-1", "+1" and "1 " do not.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            bool b = true;

            // Validate input
            foreach (char c in str)
            {
                if (!char.IsDigit(c))
                {
                    b = false;
                }               
            }

            return b;
        }
        #endregion
    }
}
