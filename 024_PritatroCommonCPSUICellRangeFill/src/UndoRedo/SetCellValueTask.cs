/*
 * Writes one value into one grid cell as a reversible, commitable step. Do records the current
 * value and writes the new one. Undo writes the recorded value back with notification suppressed.
 * Commit writes the new value again with commit and validation forced. Do and Undo throw
 * FillOperationException when the setter does not confirm the write, unless AutoCorrect is on.
 */
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeSelect;
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo
{
    public class SetCellValueTask : CommitableTask
    {
        protected DataRecordCollection Records { get; }
        protected CellPosition Position { get; }
        protected ICellValueSetter Setter { get; }
        protected internal object NewValue { get; set; }
        protected internal object OldValue { get; set; }
        protected FillOperation Operation { get; }
        protected CellRange Range { get; }
        protected bool AutoCorrect { get; }

        public SetCellValueTask(DataRecordCollection records, CellPosition position, ICellValueSetter setter, object newValue, FillOperation operation, CellRange range, bool autoCorrect)
        {
            if (records == null) { throw new ArgumentNullException(nameof(records)); }
            if (setter == null) { throw new ArgumentNullException(nameof(setter)); }

            Records = records;
            Position = position;
            Setter = setter;
            NewValue = newValue;
            Operation = operation;
            Range = range;
            AutoCorrect = autoCorrect;
        }

        /// <summary>
        /// The cell is found by row and column index on every call, so it is whichever record sits
        /// at Position.Row at that moment.
        /// </summary>
        protected Cell GetTargetCell()
        {
            return Records[Position.Row].Cells[Position.Column];
        }

        public override void Do()
        {
            var cell = GetTargetCell();
            // OldValue is captured on each Do, so a redo after an undo records the value present
            // at that time.
            OldValue = cell.Value;

            cell.IsActive = true;
            Setter.SetValue(cell, NewValue, false, false, false);

            // With AutoCorrect on, a stored value that differs from NewValue is accepted and the
            // step still counts as done.
            if (!Setter.AreValuesEqual(cell, NewValue) && !AutoCorrect)
            {
                throw new FillOperationException("Unable to set cell value", Operation, Range, Position);
            }
        }

        public override void Undo()
        {

            var cell = GetTargetCell();
            cell.IsActive = true;
            Setter.SetValue(cell, OldValue, true, false, false);

            if (!Setter.AreValuesEqual(cell, OldValue) && !AutoCorrect)
            {
                throw new FillOperationException("Unable to set cell value", Operation, Range, Position);
            }
        }

        public override void Commit()
        {
            var cell = GetTargetCell();
            cell.IsActive = true;
            Setter.SetValue(cell, NewValue, true, true, true);
        }
    }
}
