/*
 * Undoable edits to a document: a field value set, a record inserted, and a block of records
 * moved. Each command applies its change with Execute(true), reverts it with Execute(false), and
 * describes either direction with GetModifyInfo. ModifyCommand reads the field's current value and
 * additional state in its constructor. It must therefore be built before the new value is written.
 * The extension methods turn interface records into the record arrays the record set's internal
 * methods take.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Runtime.Serialization;
using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// A value set on a field, recorded for undo. Execute(true) writes the new value and
    /// Execute(false) the old one; the field's additional state (a reference field's selected
    /// record and set) is restored with it.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    internal class ModifyCommand<T> : Command where T : IComparable<T>
    {
        private readonly BLField<T> field;
        private readonly T oldValue;
        private readonly T newValue;
        private readonly ArrayList oldInfo;
        private ArrayList newInfo;

        public ModifyCommand(BLField<T> field, T newValue)
            : base(field)
        {
            this.field = field;
            this.newValue = newValue;
            // The old value comes from the field at construction, so building the command after
            // the field already holds the new value would make undo write the new value back.
            this.oldValue = field.InternalValue;
            this.oldInfo = field.GetUndoAdditionalInfor();
            ModifyInfoType = ModifyInfoType.ValueChange;
        }

        public override void Execute(bool flag)
        {
            if (flag)
            {
                field.InternalValue = newValue;
                // On a redo the state the field had after the first run comes back with the value.
                if (newInfo != null)
                {
                    field.RestoreUndoAdditionalInfor(newInfo);
                }
            }
            else
            {
                // The additional state is saved before the old one is restored, so a later redo
                // can bring back what the field held after the forward run.
                newInfo = field.GetUndoAdditionalInfor();
                field.InternalValue = oldValue;
                field.RestoreUndoAdditionalInfor(oldInfo);
            }
        }

        public override EditCommandInfo GetModifyInfo(bool flag)
        {
            EditCommandInfo info = new EditCommandInfo();
            // The flag picks the direction: with old value 3 and new value 5, true reports "3 ->
            // 5" and false reports "5 -> 3".
            T from = flag ? oldValue : newValue;
            T to = flag ? newValue : oldValue;
            info.OperationDescription = string.Format(CultureInfo.InvariantCulture, "Modify {0}: {1} -> {2}", field.Name, from, to);
            info.TagNode = field;
            info.TagRecord = field.Parent as IRecord;
            info.OldValue = Convert.ToString(from, CultureInfo.InvariantCulture);
            info.NewValue = Convert.ToString(to, CultureInfo.InvariantCulture);
            // The state lists swap with the direction just as the values do; newInfo stays null in
            // both directions until the command has been undone once.
            info.OldInfo = flag ? oldInfo : newInfo;
            info.NewInfo = flag ? newInfo : oldInfo;
            return info;
        }
    }

    /// <summary>
    /// A record inserted before a given position, recorded for undo: Execute(true) inserts it and
    /// Execute(false) deletes it again.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    internal class InsertRecordCommand : RecordCommand
    {
        private readonly BLRecSet recSet;
        private readonly int before;
        private readonly BLRecord record;

        public InsertRecordCommand(BLRecSet recSet, int before, BLRecord newRecord)
            : base(recSet)
        {
            this.recSet = recSet;
            this.before = before;
            this.record = newRecord;
            ModifyInfoType = ModifyInfoType.AddRecords;
        }

        public override void Execute(bool flag)
        {
            if (flag)
            {
                recSet.InsertRecordInternal(before, record);
            }
            else
            {
                // Undo removes the same record object it inserted, found by identity rather than
                // by the stored position.
                recSet.DelRecordInternal(new BLRecord[] { record });
            }
        }

        public override EditCommandInfo GetModifyInfo(bool flag)
        {
            EditCommandInfo info = new EditCommandInfo();
            // The position in the description is the insertion point, for the insert and for its
            // undo alike.
            info.OperationDescription = (flag ? "Insert 1 record before " : "Delete 1 record at ") + before.ToString(CultureInfo.InvariantCulture);
            info.SetType = recSet.Name;
            info.TagRecord = record;
            info.TagRecords = new IRecord[] { record };
            return info;
        }
    }

    /// <summary>
    /// A block of count records moved by offset places, recorded for undo: Execute(false) moves
    /// the block back from where it landed.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    internal class MoveRecordCommand : RecordCommand
    {
        private readonly BLRecSet recSet;
        private readonly int index;
        private readonly int count;
        private readonly int offset;

        public MoveRecordCommand(BLRecSet recSet, int index, int count, int offset)
            : base(recSet)
        {
            this.recSet = recSet;
            this.index = index;
            this.count = count;
            this.offset = offset;
            ModifyInfoType = ModifyInfoType.OrderChange;
        }

        public override void Execute(bool flag)
        {
            if (flag)
            {
                recSet.MoveRecordInternal(index, count, offset);
            }
            else
            {
                // Undo starts at the block's landing place and moves it back the same distance:
                // with index 2, count 3 and offset 4, it calls MoveRecordInternal(6, 3, -4).
                recSet.MoveRecordInternal(index + offset, count, -offset);
            }
        }

        public override EditCommandInfo GetModifyInfo(bool flag)
        {
            EditCommandInfo info = new EditCommandInfo();
            info.OperationDescription = string.Format(CultureInfo.InvariantCulture, "Move {0} records from {1} by {2}",
                count, flag ? index : index + offset, flag ? offset : -offset);
            info.SetType = recSet.Name;
            return info;
        }
    }

    internal static class RecordArrayExtension
    {
        /// <summary>
        /// The records as the document's own record objects.
        /// </summary>
        public static BLRecord[] ToRecordsArray(this IEnumerable<IRecord> records)
        {
            // Cast is lazy, so an element that is not a BLRecord throws InvalidCastException while
            // ToArray runs.
            return records.Cast<BLRecord>().ToArray();
        }

        public static BLRecord[] ToRecordsArray(this IRecord record)
        {
            // A null record passes the cast and yields a one-element array holding null.
            return new BLRecord[] { (BLRecord)record };
        }
    }
}
