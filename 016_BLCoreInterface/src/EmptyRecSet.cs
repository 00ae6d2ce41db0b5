/*
 * Implements IRecSet as a record set that holds no records and supports no operations. It can be
 * read and enumerated, and it yields nothing, but any method that would query, change, move,
 * validate or navigate records throws NotSupportedException. Its state is a set of auto-properties
 * left at their type defaults, a few empty lists, a per-instance Guid, and a ConsData list that
 * disposal clears to null. Disposal follows the finalizer pattern: Dispose() and the finalizer
 * both route to Dispose(bool), which raises Disposed on whichever path runs.
 */
namespace BL.Core.Interface
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Every member here does one of three things: it returns a fixed default, it stores a value
    /// that nothing else in the class reads, or it throws. No member creates, holds or removes
    /// records.
    /// </summary>
    public class EmptyRecSet : IRecSet
    {
        /// <summary>
        /// The indexer ignores num and returns null for any index, including negative or
        /// out-of-range ones. Positional reads get null rather than an exception, while lookups
        /// such as GetRecord throw instead.
        /// </summary>
        public IRecord this[int num] => null;

        /// <summary>
        /// Get-only auto-properties like this one are never assigned in the class, so they keep
        /// their defaults. TotalNum, UITotalNum, MaxNumOriginal, MinNumOriginal and CurrentPoolNum
        /// read 0, and the get-only boolean flags read false.
        /// </summary>
        public int TotalNum { get; }
        public int UITotalNum { get; }
        public int MaxNum { get; }
        public int MaxNumOriginal { get; }
        /// <summary>
        /// Properties with setters, such as MaxPoolNum, MinNum and DefaultNum, keep whatever value
        /// is assigned, but no member of this class reads them back. For example, setting MinNum to
        /// 3 still leaves enumeration empty and changes no behaviour here.
        /// </summary>
        public int MaxPoolNum { get; set; }
        public int MinNum { get; set; }
        public int DefaultNum { get; set; }
        public bool AlwaysInVisible { get; set; }
        public int MinNumOriginal { get; }
        public string WeakTypeFieldName { get; set; }
        public bool IsPerFixedTypeTable { get; }
        public bool IsWeakTypeTable { get; }
        public string FixedTypeTableFieldName { get; set; }
        public SetType RecSetType { get; set; }
        public NatureType RecSetNatureType { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsShareableSet { get; set; }
        public int CurrentPoolNum { get; }
        public bool IgnoreMinNumValidation { get; set; }
        public bool IsWeakTypePool { get; set; }
        public bool IsEmbeddedWeakTypePool { get; set; }
        /// <summary>
        /// The single constraint entries and the move-up and move-down lists have no initializer,
        /// so they read null. That differs from ConValid, ConApplicable and ConVisible below, which
        /// are empty lists.
        /// </summary>
        public ConsMethodInfo ConMinNumConstraint { get; }
        public ConsMethodInfo ConMaxNumConstraint { get; }
        public IReadOnlyList<ConsMethodInfo> ConMoveUpConstraint { get; }
        public IReadOnlyList<ConsMethodInfo> ConMoveDownConstraint { get; }
        public ConsMethodInfo ConActiveValueSetter { get; }
        /// <summary>
        /// IsDisposed has no setter and nothing here assigns it, so it reads false both before and
        /// after Dispose.
        /// </summary>
        public bool IsDisposed { get; }
        public string Name { get; set; }
        public string FullName { get; }
        public string FullRelPath { get; }
        public bool IsVirtual { get; set; }
        public bool IsRadioSpecific { get; set; }
        public bool IsVirtualOrRadioSpecific { get; }
        /// <summary>
        /// Document and DocumentInternal read null, as does Parent until a caller sets it.
        /// Navigating from this object to its document or parent therefore needs a null check.
        /// </summary>
        public IBLDocument Document { get; }
        public IBLDocumentInternal DocumentInternal { get; }
        public bool Valid { get; }
        public bool UIValid { get; }
        public bool UIVisible { get; }
        public bool Visible { get; set; }
        public bool ValueChanged { get; set; }
        public bool IsHiddenValue { get; set; }
        public bool Applicable { get; set; }
        public bool IsCps2Only { get; set; }
        public ProductFamily ResideProductFamily { get; set; }
        public INode Parent { get; set; }
        /// <summary>
        /// Children and ChildRecords are null, not empty collections. Enumerating the set itself is
        /// the only empty view of its contents.
        /// </summary>
        public INode[] Children { get; }
        public IList<IRecord> ChildRecords { get; }
        public string UIName { get; set; }
        public IRecSet RecSet { get; }
        public bool TieredOut { get; set; }
        public bool IsTieredOutFromTopSet { get; }
        public string OriginalVersion { get; set; }
        public bool IsPotentialMVOConsInapplicable { get; }
        public bool IsPotentialMVOInapplicable { get; }
        public ConsMethodInfo ConPackPBAUsed { get; }
        /// <summary>
        /// InvalidError is never assigned and reads null, and SendInvalidError below throws, so no
        /// error is ever recorded here.
        /// </summary>
        public CPSMessage InvalidError { get; }

        /// <summary>
        /// The explicit IRecSet.MaxNum has its own backing field with a setter, separate from the
        /// public get-only MaxNum above. Assigning 10 through an IRecSet reference makes
        /// IRecSet.MaxNum read 10, while the public MaxNum still reads 0.
        /// </summary>
        int IRecSet.MaxNum { get; set; }
        /// <summary>
        /// The explicit interface list also has its own backing field, separate from the public one
        /// below. Through IRecSet it starts as its own empty list and can be reassigned, while the
        /// public property always returns the same empty list.
        /// </summary>
        List<string> IRecSet.ShareRecNumSetLst { get; set; } = new List<string>();
        public List<string> ShareRecNumSetLst { get; } = new List<string>();

        /// <summary>
        /// Each instance draws its own Guid once, at construction, and keeps it for its lifetime.
        /// </summary>
        public Guid Identifier { get; } = Guid.NewGuid();

        /// <summary>
        /// ConsData starts as an empty, settable list, and Dispose(bool) sets it to null. Code that
        /// reads it after disposal, or after a caller assigns null, gets null rather than an empty
        /// list.
        /// </summary>
        public IList<KeyValuePair<string, ConsMethodInfo>> ConsData { get; set; } =
            new List<KeyValuePair<string, ConsMethodInfo>>();

        /// <summary>
        /// These lists are created as List&lt;ConsMethodInfo&gt; but exposed as IReadOnlyList, and
        /// nothing adds to them. Each therefore reads as a sequence with Count 0.
        /// </summary>
        public IReadOnlyList<ConsMethodInfo> ConValid { get; } = new List<ConsMethodInfo>();
        public IReadOnlyList<ConsMethodInfo> ConApplicable { get; } = new List<ConsMethodInfo>();
        public IReadOnlyList<ConsMethodInfo> ConVisible { get; } = new List<ConsMethodInfo>();
        /// <summary>
        /// DependList and RefreshDependList are exposed as mutable List instances, so callers can
        /// add to them, but nothing in this class reads their contents.
        /// </summary>
        public List<INode> DependList { get; } = new List<INode>();
        public List<string> RefreshDependList { get; } = new List<string>();

        /// <summary>
        /// The finalizer runs only if Dispose() was not called, because Dispose() suppresses
        /// finalization. It passes false, though Dispose(bool) treats both values alike.
        /// </summary>
        ~EmptyRecSet()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose(bool) raises Disposed on each call, whether the call comes from Dispose() or the
        /// finalizer. On the finalizer path, handlers run on the finalizer thread.
        /// </summary>
        public event Action Disposed;
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after Dispose(true) stops the finalizer from raising
            // Disposed a second time for an object the caller has already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted: both paths raise Disposed and clear ConsData.
        /// Nothing guards against repeated calls, so calling Dispose() twice raises Disposed twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The null-conditional call skips the raise when no handler is attached, so disposing
            // an instance with no subscribers does not throw.
            Disposed?.Invoke();
            ConsData = null;
        }

        /// <summary>
        /// Enumeration returns an enumerator over an empty sequence. A foreach over this set runs
        /// zero times, and LINQ Count() gives 0 without reading TotalNum.
        /// </summary>
        public IEnumerator<IRecord> GetEnumerator()
        {
            return Enumerable.Empty<IRecord>().GetEnumerator();
        }

        /// <summary>
        /// All three visitor entry points throw rather than visiting nothing. A traversal that can
        /// reach this object must skip it or catch the exception.
        /// </summary>
        public void Accept(Visitor v)
        {
            throw new NotSupportedException();
        }

        public void AcceptFromLeaf2Top(Visitor v)
        {
            throw new NotSupportedException();
        }

        public void AcceptStructureOnly(Visitor v)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Structure changes such as AddChild and AddNodeToStructureAndRecords throw as well, so
        /// this set cannot gain children after construction.
        /// </summary>
        public void AddChild(INode child)
        {
            throw new NotSupportedException();
        }

        public bool AddNodeToStructureAndRecords(INode node)
        {
            throw new NotSupportedException();
        }

        public void AddSensitiveSet(IList<string> depSet)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every append variant throws, including those that take input data, so no record can ever
        /// enter this set.
        /// </summary>
        public void AppendRecordsWiChildSet(int num)
        {
            throw new NotSupportedException();
        }

        public void AppendRecordsWoChildSet(int num)
        {
            throw new NotSupportedException();
        }

        public IRecord AppendRecordWiChildSet()
        {
            throw new NotSupportedException();
        }

        public IRecord AppendRecordWiChildSetAndInputData(IList<KeyValuePair<string, object>> inputData)
        {
            throw new NotSupportedException();
        }

        public IRecord AppendRecordWiChildSetForSpecial()
        {
            throw new NotSupportedException();
        }

        public IRecord AppendRecordWoChildSet()
        {
            throw new NotSupportedException();
        }

        public IRecord AppendRecordWoChildSetAndInputData(IList<KeyValuePair<string, object>> inputData)
        {
            throw new NotSupportedException();
        }

        public List<KeyValuePair<string, IRecord>> BatchCopySpecifiedRecords(List<IRecord> records)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The Can... checks throw instead of returning false. Asking whether an append, delete or
        /// move is allowed is itself unsupported, so callers cannot use these checks to probe this
        /// set.
        /// </summary>
        public bool CanAppendRecords(int num)
        {
            throw new NotSupportedException();
        }

        public bool CanAppendRecordWithInput(KeyValuePair<string, object> typeFieldValue)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The exception leaves the caller's errorCode variable unchanged, and no error code is
        /// produced for this set.
        /// </summary>
        public bool CanDelRecords(IList<string> uuidList, out CommonErrorCode errorCode)
        {
            throw new NotSupportedException();
        }

        public bool CanDelRecords(IList<IRecord> recordLst)
        {
            throw new NotSupportedException();
        }

        public bool CanDelRecords(IList<IRecord> recordLst, out CommonErrorCode errorCode)
        {
            throw new NotSupportedException();
        }

        public bool CanMoveRecordDown(IRecord record)
        {
            throw new NotSupportedException();
        }

        public bool CanMoveRecordUp(IRecord record)
        {
            throw new NotSupportedException();
        }

        public IDictionary<string, object> ComparablePropertyInfo()
        {
            throw new NotSupportedException();
        }

        public IRecord CopySpecifiedRecord(IRecord record)
        {
            throw new NotSupportedException();
        }

        public void DelAllRecords()
        {
            throw new NotSupportedException();
        }

        public void DelRecord(IRecord record)
        {
            throw new NotSupportedException();
        }

        public void DelRecords(IList<string> uuidLst)
        {
            throw new NotSupportedException();
        }

        public void DelRecords(int startNum, int len)
        {
            throw new NotSupportedException();
        }

        public void DelRecords(IList<IRecord> recordLst)
        {
            throw new NotSupportedException();
        }

        public void DelRecordsInConstructMode(int start, int len)
        {
            throw new NotSupportedException();
        }

        public bool Exists(string setName, string nodeName)
        {
            throw new NotSupportedException();
        }

        public KeyValuePair<string, IList<string>> GetAvailableWeakTypes(bool bNeedPrecheck)
        {
            throw new NotSupportedException();
        }

        public INode GetChild(string name)
        {
            throw new NotSupportedException();
        }

        public IList<string> GetConstAvaiRefSetTypeLstOfRefField(string fieldName)
        {
            throw new NotSupportedException();
        }

        public IField GetField(string path)
        {
            throw new NotSupportedException();
        }

        public IField GetFieldNotNull(string path)
        {
            throw new NotSupportedException();
        }

        public IRecord GetFirstRecordOfTopLevel(string setName)
        {
            throw new NotSupportedException();
        }

        public IRecord GetIntraTopSetRecord(string setName)
        {
            throw new NotSupportedException();
        }

        public int GetNewNumThres()
        {
            throw new NotSupportedException();
        }

        public INode GetFirstConfigNode()
        {
            throw new NotSupportedException();
        }

        public INode GetNode(string path)
        {
            throw new NotSupportedException();
        }

        public IRecord GetRadioIdentityModelOptionRecord(string setName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lookups by uuid, name or path throw rather than returning null. A caller expecting a
        /// null for a missing item gets an exception here, unlike with the indexer, which returns
        /// null.
        /// </summary>
        public IRecord GetRecord(string uuid)
        {
            throw new NotSupportedException();
        }

        public IRecSet GetRecSetByAbsOrRelPath(string path)
        {
            throw new NotSupportedException();
        }

        public IRecSet GetRecSetFromSelf(string setName)
        {
            throw new NotSupportedException();
        }

        public IRecSet GetRecSetOfTopLevel(string setName)
        {
            throw new NotSupportedException();
        }

        public INode GetSibling(string name)
        {
            throw new NotSupportedException();
        }

        public INode GetSiblingNotNull(string name)
        {
            throw new NotSupportedException();
        }

        public bool GetStaticTieredOutPropetyOfNode(string setName, string nodeName)
        {
            throw new NotSupportedException();
        }

        public bool IsExistingChild(string name)
        {
            throw new NotSupportedException();
        }

        public bool IsNodeInStructure(string nodeName)
        {
            throw new NotSupportedException();
        }

        public bool IsTheRootNode()
        {
            throw new NotSupportedException();
        }

        public void MoveRecord(int index, int offset)
        {
            throw new NotSupportedException();
        }

        public void MoveRecord(int index, int count, int offset)
        {
            throw new NotSupportedException();
        }

        public bool NeedSort(IComparer<IRecord> comparer)
        {
            throw new NotSupportedException();
        }

        public void PostVolatileMessage(MessageLevel msgLevel, CPSErrorCodes msgCode)
        {
            throw new NotSupportedException();
        }

        public void PostVolatileMessageWithParams(MessageLevel msgLevel, CPSErrorCodes msgCode, params string[] parameters)
        {
            throw new NotSupportedException();
        }

        public void RegisterChangeNotifier()
        {
            throw new NotSupportedException();
        }

        public void RegisterConcreteMessage(MessageLevel msgLevel, CPSErrorCodes msgCode)
        {
            throw new NotSupportedException();
        }

        public bool RemoveNodeFromStructureAndRecords(string nodeName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ResetIdentifier throws, so the Guid assigned at construction cannot be replaced.
        /// </summary>
        public void ResetIdentifier()
        {
            throw new NotSupportedException();
        }

        public void SendInvalidError(CPSErrorCodes errorCodeID)
        {
            throw new NotSupportedException();
        }

        public void SendInvalidError(CPSErrorCodes errorCodeID, params string[] parameters)
        {
            throw new NotSupportedException();
        }

        public void Sort(IComparer<IRecord> comparer)
        {
            throw new NotSupportedException();
        }

        public void UnRegisterConcreteMessage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ValidateCounts throws for any combination of arguments, including all nulls, so count
        /// validation cannot run against this set.
        /// </summary>
        public void ValidateCounts(int? minNum = null, int? maxNum = null, int? defaultNum = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The explicit generic members of INode and INodePath also throw. They are reachable only
        /// through those interface types, not through an EmptyRecSet reference.
        /// </summary>
        TNode INode.Cast<TNode>()
        {
            throw new NotSupportedException();
        }

        TNode INode.GetChildNotNull<TNode>(string name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The non-generic enumerator uses the generic one above, so anything that walks this object
        /// only as a plain IEnumerable gets an empty sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        T INodePath.GetField<T>(string path)
        {
            throw new NotSupportedException();
        }

        TNode INodePath.GetFieldNotNull<TNode>(string path)
        {
            throw new NotSupportedException();
        }

        T INode.GetSibling<T>(string name)
        {
            throw new NotSupportedException();
        }

        TNode INode.GetSiblingNotNull<TNode>(string name)
        {
            throw new NotSupportedException();
        }
    }
}
