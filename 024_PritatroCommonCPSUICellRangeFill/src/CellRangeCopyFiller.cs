/*
 * Copies one anchor value into each editable cell of a single-column range whose value differs
 * from it, recording every change as an undoable task. CellRangeFiller's DoFillUp or DoFillDown
 * supplies the anchor value and an iterator over the other rows. Each change becomes a
 * SetCellValueTask of the caller-supplied type, which goes both into one container task and to
 * CommitManager. The container reaches UndoManager only when it holds at least one task, and this
 * also happens when an exception ends the loop early.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeFill.Constraints;
using Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo;
using Pritatro.CommonCPS.UI.CellRangeSelect;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellRangeCopyFiller : CellRangeFiller
    {
        /// <summary>
        /// Passes a null name, so the base class names the filler from the description of FillCopy.
        /// </summary>
        public CellRangeCopyFiller()
            : this(null)
        {
        }

        public CellRangeCopyFiller(string name)
            : base(name, FillOperation.FillCopy)
        {
        }

        #region CellRangeFiller members

        protected override void DoFillCore(DataRecordCollection records, CellRange range,
            IEnumerable<CellPosition> rangeIterator, object anchorValue, ICellValueSetter setter,
            ICellValueConstraint constraint, Type setCellValueTaskType)
        {
            // Create a parent task for all SetCellValueTasks and add it to the
            // undo queue (so undo will examine this parent task).
            var fillTask =
                new ContainerTask(string.Format(CultureInfo.CurrentCulture, "Copy {0} to cell range [{1},{2}] - [{3},{4}]",
                    anchorValue != null ? anchorValue.ToString() : "<null>",
                    range.StartColumn, range.StartRow,
                    range.EndColumn, range.EndRow));

            try
            {
                foreach (var cellPosition in rangeIterator)
                {
                    try
                    {
                        var cell = records[cellPosition.Row].Cells[cellPosition.Column];

                        // Read-only cells and cells that already hold the anchor value produce no
                        // task, so they leave no undo step either.
                        if (!setter.IsEditable(cell) || setter.AreValuesEqual(cell, anchorValue))
                        {
                            continue;
                        }

                        // The cast requires the supplied type to be SetCellValueTask or a subclass
                        // with a constructor taking these seven arguments. If it is not, the
                        // exception is handled by the catch below like any other per-cell failure.
                        var setCellValueTask = (SetCellValueTask) Activator.CreateInstance(setCellValueTaskType,
                            records, cellPosition, setter, anchorValue, FillOperation.FillCopy, range, AutoCorrect);
                        fillTask.AddTask(setCellValueTask);
                        CommitManager.AddTask(setCellValueTask);
                    }
                    catch (Exception)
                    {
                        // Under any other error action, the failing cell is skipped and the loop
                        // moves on to the next position.
                        if (ErrorAction == FillErrorAction.Abort)
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Because this runs in finally, cells changed before an aborting exception can
                // still be undone. An empty container is never queued.
                if (fillTask.TaskCount > 0)
                {
                    UndoManager.AddTask(fillTask);
                }
            }
        }

        #endregion
    }
}
