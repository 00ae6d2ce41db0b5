/*
 * Declares the record set contract, plus IRecSetInternal, which extends it. Because IRecSet
 * extends both ISet and IEnumerable<IRecord>, a set can take children while it is built and can be
 * walked with foreach. Its records can also be reached by position or by UUID. Limits come as
 * settable values next to get-only Original ones. Constraints are exposed as ConsMethodInfo:
 * single ones for the min and max counts, and read-only lists for moving up and down.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core.Interface
{
    /// <summary>
    /// A record set (table) of the document: its records, their limits (min, max, pool, default)
    /// and the operations that add, copy, move and delete records. EmptyRecSet is the set with no
    /// records.
    /// </summary>
    public interface IRecSet : ISet, IEnumerable<IRecord>
    {
        IRecord this[int num] { get; }
        Guid Identifier { get; }
        void ResetIdentifier();

        /// <summary>
        /// TotalNum and UITotalNum are separate counts, like RecNum and UIRecNum on IRecord, so
        /// keep the two UI members together when numbering for display.
        /// </summary>
        int TotalNum { get; }
        int UITotalNum { get; }
        /// <summary>
        /// MaxNum and MinNum are settable, while MaxNumOriginal and MinNumOriginal are get-only, so
        /// a caller can compare a current limit with the original one.
        /// </summary>
        int MaxNum { get; set; }
        int MaxNumOriginal { get; }
        int MaxPoolNum { get; set; }
        int MinNum { get; set; }
        int MinNumOriginal { get; }
        int DefaultNum { get; set; }
        int CurrentPoolNum { get; }
        bool AlwaysInVisible { get; set; }
        bool IgnoreMinNumValidation { get; set; }
        SetType RecSetType { get; set; }
        NatureType RecSetNatureType { get; set; }
        bool IsMandatory { get; set; }
        bool IsShareableSet { get; set; }
        List<string> ShareRecNumSetLst { get; set; }
        string WeakTypeFieldName { get; set; }
        bool IsWeakTypeTable { get; }
        bool IsWeakTypePool { get; set; }
        bool IsEmbeddedWeakTypePool { get; set; }
        string FixedTypeTableFieldName { get; set; }
        bool IsPerFixedTypeTable { get; }

        ConsMethodInfo ConMinNumConstraint { get; }
        ConsMethodInfo ConMaxNumConstraint { get; }
        IReadOnlyList<ConsMethodInfo> ConMoveUpConstraint { get; }
        IReadOnlyList<ConsMethodInfo> ConMoveDownConstraint { get; }
        ConsMethodInfo ConActiveValueSetter { get; }

        IRecord GetRecord(string uuid);
        int GetNewNumThres();
        KeyValuePair<string, IList<string>> GetAvailableWeakTypes(bool bNeedPrecheck);
        IList<string> GetConstAvaiRefSetTypeLstOfRefField(string fieldName);
        IDictionary<string, object> ComparablePropertyInfo();
        /// <summary>
        /// Each count is an optional nullable argument that defaults to null, so a caller may name
        /// just some of them, as in ValidateCounts(maxNum: 8), leaving the other two null.
        /// </summary>
        void ValidateCounts(int? minNum = null, int? maxNum = null, int? defaultNum = null);

        /// <summary>
        /// Single-record appends return the new IRecord; the appends by count return void and come
        /// in Wi and Wo pairs.
        /// </summary>
        bool CanAppendRecords(int num);
        bool CanAppendRecordWithInput(KeyValuePair<string, object> typeFieldValue);
        void AppendRecordsWiChildSet(int num);
        void AppendRecordsWoChildSet(int num);
        IRecord AppendRecordWiChildSet();
        IRecord AppendRecordWoChildSet();
        IRecord AppendRecordWiChildSetForSpecial();
        IRecord AppendRecordWiChildSetAndInputData(IList<KeyValuePair<string, object>> inputData);
        IRecord AppendRecordWoChildSetAndInputData(IList<KeyValuePair<string, object>> inputData);
        IRecord CopySpecifiedRecord(IRecord record);
        List<KeyValuePair<string, IRecord>> BatchCopySpecifiedRecords(List<IRecord> records);

        /// <summary>
        /// The UUID-list overload and one record-list overload also hand back a CommonErrorCode
        /// through an out parameter; the other record-list overload gives only the bool.
        /// </summary>
        bool CanDelRecords(IList<string> uuidList, out CommonErrorCode errorCode);
        bool CanDelRecords(IList<IRecord> recordLst);
        bool CanDelRecords(IList<IRecord> recordLst, out CommonErrorCode errorCode);
        void DelAllRecords();
        void DelRecord(IRecord record);
        void DelRecords(IList<string> uuidLst);
        void DelRecords(IList<IRecord> recordLst);
        /// <summary>
        /// Takes a start position and a length, as DelRecordsInConstructMode does.
        /// </summary>
        void DelRecords(int startNum, int len);
        void DelRecordsInConstructMode(int start, int len);

        /// <summary>
        /// These checks take the record itself, while MoveRecord works by index and offset, and its
        /// second overload also takes a count.
        /// </summary>
        bool CanMoveRecordUp(IRecord record);
        bool CanMoveRecordDown(IRecord record);
        void MoveRecord(int index, int offset);
        void MoveRecord(int index, int count, int offset);
        /// <summary>
        /// NeedSort and Sort take the same kind of comparer, so one IComparer&lt;IRecord&gt; can
        /// serve for both the test and the sort.
        /// </summary>
        bool NeedSort(IComparer<IRecord> comparer);
        void Sort(IComparer<IRecord> comparer);

        bool IsNodeInStructure(string nodeName);
        bool AddNodeToStructureAndRecords(INode node);
        bool RemoveNodeFromStructureAndRecords(string nodeName);
    }

    /// <summary>
    /// The parts of a record set that the business logic itself uses while it builds and updates
    /// a document: the default record that holds the set's structure and the appends done by
    /// operations.
    /// </summary>
    public interface IRecSetInternal : IRecSet
    {
        /// <summary>
        /// GetNoParentTopRecordForOperation and AppendEmRecordForOperation both take a bNew flag
        /// and return one IRecord.
        /// </summary>
        IRecord DefRecord { get; }
        IRecord FirstRecordInternal { get; }
        bool IsContainsRecset(string recsetName);
        void AppendTopRecordsForOperation(IList<IRecord> newTopRecords);
        IRecord GetNoParentTopRecordForOperation(bool bNew);
        IRecord AppendEmRecordForOperation(bool bNew);
    }
}
