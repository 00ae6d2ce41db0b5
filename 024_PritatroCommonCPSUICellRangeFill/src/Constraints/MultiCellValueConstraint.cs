/*
 * Combines constraints so that a value passes when any single member passes. Members are tried in
 * insertion order, and trying stops at the first success. The Cell overload reduces the cell to
 * its Value, so members see only their object overload. Members are managed through the
 * ICollection implementation, which refuses null on Add only.
 */
using Infragistics.Windows.DataPresenter;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public class MultiCellValueConstraint : ICellValueConstraint, ICollection<ICellValueConstraint>
    {
        private readonly List<ICellValueConstraint> _constraints;

        public MultiCellValueConstraint()
        {
            _constraints = new List<ICellValueConstraint>();
        }

        #region Implementation of ICellValueConstraint

        public bool IsValid(Cell cell, out string message)
        {
            if (cell == null) { throw new ArgumentNullException(nameof(cell)); }
            return IsValid(cell.Value, out message);
        }

        public bool IsValid(object value, out string message)
        {
            // The message is whatever the last member to run wrote. On success it comes from the
            // passing member, and when all members fail it comes from the last one. With no
            // members it stays null and the result is false.
            message = null;

            foreach (var constraint in _constraints)
            {
                if (constraint.IsValid(value, out message))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Implementation of ICollection<ICellValueConstraint>

        public void Add(ICellValueConstraint item)
        {
            if (item == null) { throw new ArgumentNullException(nameof(item)); }
            _constraints.Add(item);
        }

        public void Clear()
        {
            _constraints.Clear();
        }

        public bool Contains(ICellValueConstraint item)
        {
            return _constraints.Contains(item);
        }

        public void CopyTo(ICellValueConstraint[] array, int arrayIndex)
        {
            _constraints.CopyTo(array, arrayIndex);
        }

        public int Count => _constraints.Count;

        public bool IsReadOnly => false;

        public bool Remove(ICellValueConstraint item)
        {
            // Unlike Add, a null item goes straight to the list, which returns false because Add
            // never stores null.
            return _constraints.Remove(item);
        }

        public IEnumerator<ICellValueConstraint> GetEnumerator()
        {
            return _constraints.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _constraints.GetEnumerator();
        }

        #endregion
    }
}
