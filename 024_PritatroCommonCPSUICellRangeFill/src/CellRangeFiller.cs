/*
 * Base class for single-column fills: Execute checks the parameter with CanExecute and then
 * dispatches on the fill direction. DoFillUp takes the range's last row as the anchor and
 * DoFillDown takes its first row, and each builds an iterator over the remaining rows. The anchor
 * value, iterator, setter, constraint and task type then go to the subclass's DoFillCore, which
 * writes the cells. Unless the four-argument constructor is used, the error action is Abort and
 * AutoCorrect is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeFill.Constraints;
using Pritatro.CommonCPS.UI.CellRangeSelect;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public abstract class CellRangeFiller : ICellRangeFiller
    {
        private readonly FillErrorAction _errorAction;

        /// <summary>
        /// Subclasses write the anchor value into the positions the iterator yields, which exclude
        /// the anchor row itself.
        /// </summary>
        protected abstract void DoFillCore(DataRecordCollection records, CellRange range, IEnumerable<CellPosition> rangeIterator, 
            object anchorValue, ICellValueSetter setter, ICellValueConstraint constraint, Type setCellValueTaskType);

        protected CellRangeFiller(FillOperation operation)
            : this(null, operation)
        {
        }

        protected CellRangeFiller(string name, FillOperation operation)
            : this(name, operation, FillErrorAction.Abort, false)
        {
        }

        protected CellRangeFiller(string name, FillOperation operation, FillErrorAction errorAction, bool autoCorrect)
        {
            // A null or empty name is replaced by the description attribute text of the operation,
            // and this happens before the operation itself is validated.
            Name = string.IsNullOrEmpty(name) ? GetDefaultOperationDescription(operation) : name;
            if (!Enum.IsDefined(typeof (FillOperation), operation))
            {
                throw new InvalidEnumArgumentException("operation", (int) operation, typeof (FillOperation));
            }
            Operation = operation;
            _errorAction = errorAction;
            AutoCorrect = autoCorrect;
        }

        private string GetDefaultOperationDescription(FillOperation operation)
        {
            return DescriptionAttributeHelper.GetDescription(operation);
        }

        #region ICellRangeFiller Members

        public bool AutoCorrect { get; private set; }

        public FillErrorAction ErrorAction
        {
            get { return _errorAction; }
        }

        public string Name { get; private set; }

        public FillOperation Operation { get; private set; }

        /// <summary>
        /// Returns false instead of throwing, so callers can use it to enable or disable a command.
        /// Execute relies on it as a guard.
        /// </summary>
        public bool CanExecute(CellRangeFillParameter parameter)
        {
            if (parameter == null)
            {
                return false;
            }
            if (!parameter.Range.IsNormalized)
            {
                return false;
            }
            if (!parameter.Range.IsSingleColumnRange)
            {
                return false;
            }
            if (parameter.Records.Count == 0)
            {
                return false;
            }
            // Rows are compared against the record count; for example, with 10 records EndRow 10
            // is refused here.
            if (parameter.Range.EndRow >= parameter.Records.Count)
            {
                return false;
            }
            // The column index must fall inside the field list of the records' field layout.
            if (parameter.Range.EndColumn >= parameter.Records.FieldLayout.Fields.Count)
            {
                return false;
            }
            return true;
        }

        public void Execute(CellRangeFillParameter parameter)
        {
            if (!CanExecute(parameter))
            {
                throw new InvalidOperationException();
            }
            switch (parameter.Direction)
            {
                case FillDirection.Up:
                    DoFillUp(parameter.Records, parameter.Range, parameter.Setter, parameter.Constraint, parameter.SetCellValueTaskType, parameter.SelectionIndexes);
                    break;
                case FillDirection.Down:
                    DoFillDown(parameter.Records, parameter.Range, parameter.Setter, parameter.Constraint, parameter.SetCellValueTaskType, parameter.SelectionIndexes);
                    break;
                // Any direction other than Up or Down is refused, even though the parameter type
                // already accepts it.
                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion

        protected void DoFillUp(DataRecordCollection records, CellRange range, ICellValueSetter setter, ICellValueConstraint constraint, Type setCellValueTaskType, List<int> indexList = null)
        {
            // For a range over rows 2 to 5, the anchor is row 5 and rows 2 to 4 are passed to
            // Reverse, together with the optional selection index list.
            var anchorCell = records[range.EndRow].Cells[range.EndColumn];
            var rangeIterator = range.Reverse(range.StartRow, range.EndRow - 1, indexList);
            DoFillCore(records, range, rangeIterator, anchorCell.Value, setter, constraint, setCellValueTaskType);
        }

        protected void DoFillDown(DataRecordCollection records, CellRange range, ICellValueSetter setter, ICellValueConstraint constraint, Type setCellValueTaskType, List<int> indexList = null)
        {
            // For a range over rows 2 to 5, the anchor is row 2 and rows 3 to 5 are passed to
            // Forward.
            var anchorCell = records[range.StartRow].Cells[range.StartColumn];
            var rangeIterator = range.Forward(range.StartRow + 1, range.EndRow, indexList);
            DoFillCore(records, range, rangeIterator, anchorCell.Value, setter, constraint, setCellValueTaskType);
        }
    }
}
