/*
 * Defines the CP document as a tree: an ICPDocument holds ICPBlockType children, each block type
 * holds ICPRecord children, and a record holds fields plus ICPListEntry children that hold fields
 * of their own. Every node is an ICPElement with a Parent link, a Layout and visitor entry points,
 * and ICPRepeatableItem adds lookup of children by name together with the ISH item name and the BL
 * records a container is mapped to.
 */
using System.Collections.Generic;
using BL.Compile.Interface.CPVisitor;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface
{
    /// <summary>
    /// The binary layout an element of the CP document was built from.
    /// </summary>
    public interface ILayout
    {
        string Name { get; }

        int Size { get; }
    }

    /// <summary>
    /// An ISH item's type and instance id.
    /// </summary>
    public interface IIshItemName
    {
        int Type { get; }

        int Id { get; }
    }

    /// <summary>
    /// A node of the CP document: document, block type, record, list entry or field.
    /// </summary>
    public interface ICPElement
    {
        string Name { get; set; }

        string FullName { get; set; }

        ICPElement Parent { get; set; }

        ILayout Layout { get; set; }

        object Tag { get; set; }

        ICPDocument Document { get; }

        void Accept(CPAVisitor vt, object context);

        void AcceptDefault(CPAVisitor vt, object context);

        /// <summary>
        /// Takes object, so the compiler does not check which child kind is added; a mismatch with
        /// the element's child kind shows up, if at all, only at run time.
        /// </summary>
        void Add(object obj);
    }

    /// <summary>
    /// An element holding named children of one kind.
    /// </summary>
    public interface ICPRepeatableItem<T> : ICPElement, IEnumerable<T>
    {
        T this[string name] { get; set; }

        bool RemoveItem(string key);

        int Index { get; }

        IRecord MappedBaseSetRecord { get; set; }

        List<IRecord> MappedBLRecords { get; set; }

        List<T> GetItems();

        /// <summary>
        /// Typed as the IIshItemName interface, while ICPDocument's record lookup takes the
        /// concrete IshItemName.
        /// </summary>
        IIshItemName IshItem { get; set; }
    }

    /// <summary>
    /// A record or list entry: it holds the fields.
    /// </summary>
    public interface ICPFieldContainer : ICPRepeatableItem<ICPField>
    {
        bool Marked { get; set; }

        ICPFieldContainer Previous();

        ICPFieldContainer Next();

        List<ICPField> CPFields { get; }

        bool IsDefaultContainer { get; }
    }

    public interface ICPRecord : ICPFieldContainer
    {
        ICPListEntry DefaultListEntry { get; }

        List<ICPListEntry> CPListEntries { get; }

        ICPListEntry AppendOneDefaultListEntry();

        List<ICPListEntry> AppendDefaultListEntries(int num);

        void DelListEntry(int index);

        ICPRecord SyncRefCPRecord { get; set; }
    }

    public interface ICPListEntry : ICPFieldContainer
    {
    }

    /// <summary>
    /// The records of one ISH item type.
    /// </summary>
    public interface ICPBlockType : ICPRepeatableItem<ICPRecord>
    {
        bool IsListBlk { get; set; }

        string BaseSetName { get; set; }

        bool IsSynedRecord { get; set; }

        ICPRecord DefaultRecord { get; }

        int CpRecordsCount { get; }

        List<ICPRecord> GetCpRecords();

        List<ICPRecord> CPRecords { get; }

        /// <summary>
        /// Unlike the document's int indexer, which takes an ISH item type, this one takes idx; a
        /// lookup by ISH id goes through GetCPRecordByIshID.
        /// </summary>
        ICPRecord this[int idx] { get; }

        ICPRecord GetCPRecordByIshID(int ishID);

        void RemoveAll();

        ICPRecord Last();

        int IshItemType { get; }

        void DelCPRecord(int index);

        List<ICPRecord> AppendDefaultRecords(int num);

        ICPRecord AppendOneDefaultRecord();

        ICPRecord AppendOneDefaultRecord(ICPRecord cpRec);

        ICPRecord AppendOneRecord(ICPRecord cpRec);
    }

    /// <summary>
    /// The codeplug as block types, records, list entries and fields.
    /// </summary>
    public interface ICPDocument : ICPRepeatableItem<ICPBlockType>
    {
        List<ICPBlockType> CPSets { get; }

        /// <summary>
        /// The packing default of true is a C# optional parameter, so it is compiled into each call
        /// site; changing it here does not change callers until they are rebuilt.
        /// </summary>
        void Output(bool packing = true);

        string Serialize();

        void AcceptWithSortedItems(CPAVisitor vt, object context);

        /// <summary>
        /// The int here is an ISH item type, while the indexer inherited from ICPRepeatableItem
        /// takes a name instead.
        /// </summary>
        ICPBlockType this[int ishItemType] { get; }

        ICPRecord this[IshItemName ishName] { get; }

        bool IsReady();

        void DelCPRecord(IshItemName ishName);

        void DelBlockType(string blockType);

        List<ICPFieldContainer> GetFieldContainer(string name);

        string CodeplugVersion { get; }

        ProductFamily ProductFamily { get; }
    }

    public interface ICPField : ICPElement
    {
        /// <summary>
        /// CPValue and BLValue are both object, so their runtime types are set by the field kind
        /// and whatever fills them, not by this interface.
        /// </summary>
        object CPValue { get; set; }

        object BLValue { get; set; }

        string BLPath { get; set; }

        string FieldName { get; set; }

        ICPDocument CPDocument { get; set; }

        ICPField MakeCopy();

        IField BLField { get; set; }

        bool IsInited { get; }

        void AssignToDefault();
    }

    public interface ICPIntField : ICPField
    {
        int IntValue { get; }
    }

    public interface ICPBoolField : ICPField
    {
    }

    public interface ICPStringField : ICPField
    {
        string Value { get; }
    }

    public interface ICPRefField : ICPField
    {
    }
}
