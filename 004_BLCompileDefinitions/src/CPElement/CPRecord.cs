using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Definitions.CPElement
{
    /// <summary>
    /// One record of a block type: its fields, then its list entries. New entries are copied from
    /// the record's default entry, whose index stays minus one.
    /// </summary>
    public class CPRecord : AbstractFieldContainer, ICPRecord
    {
        private readonly List<ICPListEntry> _listEntries = new List<ICPListEntry>();
        private readonly CPListEntry _defaultListEntry;

        /// <summary>
        /// A record that belongs to no block type.
        /// </summary>
        public CPRecord()
        {
            _defaultListEntry = new CPListEntry(this, -1);
        }

        /// <summary>
        /// The default record of the block type.
        /// </summary>
        public CPRecord(CPBlockType blockType) : this(blockType, null, -1)
        {
        }

        public CPRecord(CPBlockType blockType, IIshItemName ishItem, int index)
        {
            Parent = blockType;
            Layout = blockType?.Layout;
            Name = blockType?.Name;
            FullName = Name;
            IshItem = ishItem;
            _idx = index;
            _defaultListEntry = new CPListEntry(this, -1);
        }

        public override bool Marked
        {
            get { return IsMarked; }
            set { IsMarked = value; }
        }

        public ICPListEntry DefaultListEntry
        {
            get { return _defaultListEntry; }
        }

        /// <summary>
        /// The stored list itself, in entry order.
        /// </summary>
        public List<ICPListEntry> CPListEntries
        {
            get { return _listEntries; }
        }

        public ICPRecord SyncRefCPRecord { get; set; }

        public override ICPDocument Document
        {
            get { return Parent?.Document; }
        }

        public override ICPFieldContainer Previous()
        {
            return Sibling(-1);
        }

        public override ICPFieldContainer Next()
        {
            return Sibling(1);
        }

        private ICPFieldContainer Sibling(int step)
        {
            var records = (Parent as ICPBlockType)?.GetCpRecords();
            int pos = records == null ? -1 : records.IndexOf(this);
            if (pos < 0 || pos + step < 0 || pos + step >= records.Count)
            {
                return null;
            }

            return records[pos + step];
        }

        /// <summary>
        /// The entry takes the next index and a copy of the default entry's fields; its name is the
        /// record's name followed by "[Entry n]".
        /// </summary>
        public ICPListEntry AppendOneDefaultListEntry()
        {
            var entry = new CPListEntry(this, _listEntries.Count);
            entry.CopyFields(_defaultListEntry);
            _listEntries.Add(entry);
            Loger.Debug("Add list entry", entry.Name);
            return entry;
        }

        public List<ICPListEntry> AppendDefaultListEntries(int num)
        {
            var entries = new List<ICPListEntry>();
            while (num-- > 0)
            {
                entries.Add(AppendOneDefaultListEntry());
            }

            return entries;
        }

        /// <summary>
        /// Removes the entry at this position of CPListEntries.
        /// </summary>
        public void DelListEntry(int index)
        {
            if (index < 0 || index >= _listEntries.Count)
            {
                throw new LegacyCommonException(CommonErrorCode.IndexOutOfRange, System.FormattableString.Invariant($"CPListEntries.Count <{_listEntries.Count}> <= index <{index}>"));
            }

            _listEntries.RemoveAt(index);
        }

        /// <summary>
        /// Copies the fields of source, and those of its default list entry, into this record.
        /// </summary>
        public void CopyFields(ICPRecord source)
        {
            foreach (ICPField field in source.CPFields)
            {
                this[field.FieldName] = field.MakeCopy();
            }

            _defaultListEntry.CopyFields(source.DefaultListEntry);
        }

        internal void ResetIndex(int index)
        {
            _idx = index;
        }

        /// <summary>
        /// Visits the record, its fields, then its list entries. Everything after VisitRecord gets
        /// the context VisitRecord returned; the entries are read after BeginVisitRecord, which may
        /// add or remove some.
        /// </summary>
        public override void Accept(CPAVisitor vt, object context)
        {
            object ctx = vt.VisitRecord(this, vt.BeginVisitRecord(this, context));
            foreach (ICPField field in this)
            {
                field.Accept(vt, ctx);
            }

            vt.EndVisitRecordFields(this, ctx);
            foreach (ICPListEntry entry in _listEntries.ToList())
            {
                entry.Accept(vt, ctx);
            }

            vt.EndVisitRecord(this, ctx);
        }

        /// <summary>
        /// Like Accept, with the default list entry in place of the entries.
        /// </summary>
        public override void AcceptDefault(CPAVisitor vt, object context)
        {
            object ctx = vt.VisitRecord(this, vt.BeginVisitRecord(this, context));
            foreach (ICPField field in this)
            {
                field.Accept(vt, ctx);
            }

            vt.EndVisitRecordFields(this, ctx);
            _defaultListEntry.Accept(vt, ctx);
            vt.EndVisitRecord(this, ctx);
        }
    }

    /// <summary>
    /// One entry of a list record; its parent is the record.
    /// </summary>
    public class CPListEntry : AbstractFieldContainer, ICPListEntry
    {
        public CPListEntry(CPRecord record, int index)
        {
            Parent = record;
            Layout = record.Layout;
            _idx = index;
            Name = record.Name + "[Entry " + index + "]";
            FullName = record.FullName + "[Entry " + index + "]";
        }

        public override bool Marked
        {
            get { return IsMarked; }
            set { IsMarked = value; }
        }

        public override ICPDocument Document
        {
            get { return Parent?.Document; }
        }

        public override ICPFieldContainer Previous()
        {
            var entries = (Parent as ICPRecord).CPListEntries;
            int pos = entries.IndexOf(this);
            return pos > 0 ? entries[pos - 1] : null;
        }

        public override ICPFieldContainer Next()
        {
            var entries = (Parent as ICPRecord).CPListEntries;
            int pos = entries.IndexOf(this);
            return pos >= 0 && pos + 1 < entries.Count ? entries[pos + 1] : null;
        }

        internal void CopyFields(ICPListEntry source)
        {
            foreach (ICPField field in source.CPFields)
            {
                this[field.FieldName] = field.MakeCopy();
            }
        }

        public override void Accept(CPAVisitor vt, object context)
        {
            object ctx = vt.VisitListEntry(this, vt.BeginVisitListEntry(this, context));
            foreach (ICPField field in this)
            {
                field.Accept(vt, ctx);
            }

            vt.EndVisitListEntry(this, ctx);
        }

        public override void AcceptDefault(CPAVisitor vt, object context)
        {
            Accept(vt, context);
        }
    }
}
