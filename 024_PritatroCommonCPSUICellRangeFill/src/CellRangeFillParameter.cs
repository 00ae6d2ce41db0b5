/*
 * Bundles and validates the inputs of one fill: the records, the range, the direction, a value
 * setter, an optional constraint and the task type instantiated per cell. The constructor throws
 * on any invalid argument, so a created instance always has a non-empty, normalized, single-column
 * range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeFill.Constraints;
using Pritatro.CommonCPS.UI.CellRangeSelect;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellRangeFillParameter
    {
        public DataRecordCollection Records { get; private set; }
        public CellRange Range { get; private set; }
        public string ColumnName { get; private set; }
        public FillDirection Direction { get; private set; }
        public ICellValueSetter Setter { get; private set; }
        public ICellValueConstraint Constraint { get; private set; }
        public Type SetCellValueTaskType { get; private set; }
        /// <summary>
        /// This is the only publicly settable property. CellRangeFiller passes it as the index list
        /// to the range's Forward or Reverse iterator, and it may be null.
        /// </summary>
        public List<int> SelectionIndexes { get; set; }

        /// <summary>
        /// Convenience overload that supplies a null constraint.
        /// </summary>
        public CellRangeFillParameter(DataRecordCollection records, string columnName, CellRange cellRange,
            FillDirection direction, ICellValueSetter setter, Type setCellValueTaskType, List<int> selectionIndexes = null)
            : this(records, columnName, cellRange, direction, setter, null, setCellValueTaskType, selectionIndexes)
        {
        }

        /// <summary>
        /// The records null check runs first and applies to every range. An empty range skips the
        /// remaining checks and reaches the final throw. The column name is stored without any
        /// check, so it may be null.
        /// </summary>
        public CellRangeFillParameter(DataRecordCollection records, string columnName, CellRange cellRange,
            FillDirection direction, ICellValueSetter setter, ICellValueConstraint constraint, Type setCellValueTaskType, List<int> selectionIndexes = null)
        {
            if (records == null)
            {
                throw new ArgumentNullException("records");
            }
            // All other checks and every assignment run only for a non-empty range, after which
            // the method returns early.
            if (!cellRange.IsEmpty)
            {
                if (!(cellRange.IsNormalized))
                {
                    throw new ArgumentException("Cell range is not normalized", "cellRange");
                }

                if (!(cellRange.IsSingleColumnRange))
                {
                    throw new ArgumentException("Cell range must be single-column", "cellRange");
                }

                if (!Enum.IsDefined(typeof (FillDirection), direction))
                {
                    throw new InvalidEnumArgumentException("direction", (int) direction, typeof (FillDirection));
                }

                if (setter == null)
                {
                    throw new ArgumentNullException("setter");
                }

                if (setCellValueTaskType == null)
                {
                    throw new ArgumentNullException("setCellValueTaskType");
                }

                Records = records;
                ColumnName = columnName;
                Range = cellRange;
                Direction = direction;
                Setter = setter;
                Constraint = constraint;
                SetCellValueTaskType = setCellValueTaskType;
                SelectionIndexes = selectionIndexes;
                return;
            }

            // Reached only when the range is empty.
            throw new ArgumentException("Cell range cannot be empty", "cellRange");
        }
    }
}
