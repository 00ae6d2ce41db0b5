/*
 * Pairs a column name with the value setter used when filling that column. Both are required; an
 * empty name is rejected with ArgumentNullException just like a null one.
 */
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellValueSetterBinding
    {
        private readonly ICellValueSetter valueSetter;

        public CellValueSetterBinding(string columnName, ICellValueSetter valueSetter)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentNullException(nameof(columnName));
            }

            if (valueSetter == null)
            {
                throw new ArgumentNullException(nameof(valueSetter));
            }

            this.ColumnName = columnName;
            this.valueSetter = valueSetter;
        }

        public string ColumnName { get; }

        public ICellValueSetter ValueSetter
        {
            get { return this.valueSetter; }
        }
    }
}
