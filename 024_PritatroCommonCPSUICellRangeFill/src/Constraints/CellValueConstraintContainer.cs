/*
 * Combines several constraints into one that passes only when every member passes. Members are
 * checked in insertion order, and checking stops at the first failure. Both IsValid overloads hand
 * the same object value to each member's object overload; the Cell overload first reduces the cell
 * to its Value. Members are added, removed and enumerated through the ICollection implementation.
 */
using Infragistics.Windows.DataPresenter;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public sealed class CellValueConstraintContainer : ICellValueConstraint, ICollection<ICellValueConstraint>
    {
        private readonly List<ICellValueConstraint> _constraints;

        public CellValueConstraintContainer()
        {
            _constraints = new List<ICellValueConstraint>();
        }

        /// <summary>
        /// A null cell throws before any member runs. A non-null cell is judged only by its Value,
        /// so members' own Cell overloads are not used here.
        /// </summary>
        public bool IsValid(Cell cell, out string message)
        {
            if (cell == null) { throw new ArgumentNullException(nameof(cell)); }

            foreach(var constraint in _constraints)
            {
                // The first failing member's message is returned unchanged, and the members after
                // it are skipped.
                if(!constraint.IsValid(cell.Value, out message))
                {
                    return false;
                }
            }

            // Reached when all members pass, including when the container is empty, which counts
            // as valid.
            message = string.Empty;
            return true;
        }

        public bool IsValid(object value, out string message)
        {
            foreach (var constraint in _constraints)
            {
                if (!constraint.IsValid(value, out message))
                {
                    return false;
                }
            }

            message = string.Empty;
            return true;
        }

        public void Add(ICellValueConstraint constraint)
        {
            // Null is refused here and in Remove, so enumeration never yields a null member.
            if(constraint == null) { throw new ArgumentNullException(nameof(constraint)); }

            _constraints.Add(constraint);
        }

        public bool Remove(ICellValueConstraint constraint)
        {
            if(constraint == null) { throw new ArgumentNullException(nameof(constraint)); }

            return _constraints.Remove(constraint);
        }

        public int Count => _constraints.Count;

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

        public bool IsReadOnly => false;

        public IEnumerator<ICellValueConstraint> GetEnumerator()
        {
            return _constraints.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _constraints.GetEnumerator();
        }
    }
}
