/*
 * Pairs a column name with the constraint applied to it. The constructor refuses a null or empty
 * name and a null constraint with ArgumentNullException, so both properties are always set.
 */
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public class CellValueConstraintBinding
    {
        public string ColumnName { get; }
        public ICellValueConstraint Constraint { get; }

        public CellValueConstraintBinding(string columnName, ICellValueConstraint constraint)
        {
            if (string.IsNullOrEmpty(columnName)) { throw new ArgumentNullException(nameof(columnName)); }
            if (constraint == null) { throw new ArgumentNullException(nameof(constraint)); }

            this.ColumnName = columnName;
            this.Constraint = constraint;
        }
    }
}
