/*
 * Base for cell value setters. Subclasses provide the write operations, editability is delegated
 * to the resolver given at construction, and equality uses a default comparison that treats an
 * empty cell and a null value alike. The series filler calls IsEditable and AreValuesEqual to
 * decide whether a cell needs writing.
 */
using Infragistics.Windows.DataPresenter;
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public abstract class CellValueSetterBase : ICellValueSetter
    {
        private readonly ICellEditabilityResolver editabilityResolver;

        protected CellValueSetterBase(ICellEditabilityResolver editabilityResolver)
        {
            if (editabilityResolver == null)
            {
                throw new ArgumentNullException(nameof(editabilityResolver));
            }

            this.editabilityResolver = editabilityResolver;
        }

        public abstract bool CanSetValue(Cell cell, object value);

        public abstract void SetValue(Cell cell, object value, bool supressNotification, bool commit, bool refresh);

        public abstract bool TrySetValue(Cell cell, object value, bool supressNotification, bool commit, bool refresh, out Exception ex);

        public bool IsEditable(Cell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException(nameof(cell));
            }

            return this.editabilityResolver.CanEdit(cell);
        }

        /// <summary>
        /// Reference-equal values match. Two non-null values use the cell value's Equals, so a
        /// boxed int 5 and a long 5 differ. A null value matches a cell that is null or formats to
        /// an empty string, and a non-null value never matches a null cell.
        /// </summary>
        public virtual bool AreValuesEqual(Cell cell, object value)
        {
            if (cell == null)
            {
                throw new ArgumentNullException(nameof(cell));
            }

            // Null and empty are treated as the same value to avoid editing
            object currentValue = cell.Value;
            if (Object.ReferenceEquals(currentValue, value))
            {
                return true;
            }

            if ((currentValue != null) &&
                (value != null))
            {
                return currentValue.Equals(value);
            }

            if (value == null)
            {
                if (currentValue == null)
                {
                    return true;
                }

                return string.IsNullOrEmpty(currentValue.ToString());
            }

            return false;
        }

        /// <summary>
        /// The record is brought into view before the cell.
        /// </summary>
        protected void EnsureCellIsInView(Cell cell)
        {
            // A workaround for a Infragistics bug.
            cell.DataPresenter.BringRecordIntoView(cell.Record);
            cell.DataPresenter.BringCellIntoView(cell);
        }
    }
}
