/*
 * Binds a filler to a column name and an input type, and keeps these bindings in a collection
 * grouped by column. The collection stores one list per column name in a dictionary. Count, CopyTo
 * and enumeration all walk every list in dictionary order. Remove never deletes a key, so a column
 * whose bindings were all removed still keeps its empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeFill.Constraints;
using Pritatro.CommonCPS.UI.CellRangeSelect;
using System.Windows.Input;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellRangeFillerBinding
    {
        private readonly ICellRangeFiller filler;

        /// <summary>
        /// A null or empty column name both raise ArgumentNullException, and the input type must be
        /// a defined enum value.
        /// </summary>
        public CellRangeFillerBinding(string columnName, InputType inputType, ICellRangeFiller filler)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentNullException("columnName");
            }
            if (!Enum.IsDefined(typeof (InputType), inputType))
            {
                throw new InvalidEnumArgumentException("inputType", (int) inputType, typeof (InputType));
            }
            if (filler == null)
            {
                throw new ArgumentNullException("filler");
            }
            ColumnName = columnName;
            InputType = inputType;
            this.filler = filler;
        }

        public string ColumnName { get; private set; }

        public ICellRangeFiller Filler
        {
            get { return filler; }
        }

        public InputType InputType { get; private set; }
    }

    public class CellRangeFillerBindingCollection : ICollection<CellRangeFillerBinding>
    {
        /// <summary>
        /// Keys use the default string comparer, so column names match case-sensitively.
        /// </summary>
        private readonly Dictionary<string, List<CellRangeFillerBinding>> map;

        public CellRangeFillerBindingCollection()
        {
            map = new Dictionary<string, List<CellRangeFillerBinding>>();
        }

        #region ICollection<CellRangeFillerBinding> Members

        /// <summary>
        /// The first binding added for a column creates that column's list. Later bindings for the
        /// same column are appended to the same list object.
        /// </summary>
        public void Add(CellRangeFillerBinding item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            List<CellRangeFillerBinding> list;
            if (!map.TryGetValue(item.ColumnName, out list))
            {
                list = new List<CellRangeFillerBinding>();
            }
            // CellRangeFillerBinding does not override Equals, so this is a reference comparison.
            // Two separate bindings with identical values are both accepted.
            if (list.Contains(item))
            {
                throw new ArgumentException("Duplicate item", "item");
            }
            // Adds the column key only when it is not yet in the map, so each key is added exactly once.
            if (!map.ContainsKey(item.ColumnName))
            {
                map.Add(item.ColumnName, list);
            }
            // The list is the same object stored in the map, so adding to it here updates the map
            // entry.
            list.Add(item);
        }

        public void Clear()
        {
            map.Clear();
        }

        /// <summary>
        /// Checks only whether the key exists. It still returns true after the column's last
        /// binding is removed, because Remove keeps the empty list.
        /// </summary>
        public bool Contains(string item)
        {
            if (item == null)
            {
                return false;
            }
            return map.ContainsKey(item);
        }

        public bool Contains(CellRangeFillerBinding item)
        {
            if (item == null)
            {
                return false;
            }
            List<CellRangeFillerBinding> list;
            return map.TryGetValue(item.ColumnName, out list) && list.Contains(item);
        }

        public void CopyTo(CellRangeFillerBinding[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // Throws when the remaining space is too small. For example, Count 3 with array length
            // 5 and arrayIndex 3 fails, because only 2 slots remain.
            if ((arrayIndex < 0) || (Count > (array.Length - arrayIndex)))
            {
                throw new ArgumentOutOfRangeException("arrayIndex");
            }
            var destinationIndex = arrayIndex;
            foreach (var list in map.Values)
            {
                // Each column's bindings are copied as one contiguous block, and the index
                // advances by that list's size.
                list.CopyTo(array, destinationIndex);
                destinationIndex += list.Count;
            }
        }

        /// <summary>
        /// Recomputed on every call by summing the list sizes, so the cost grows with the number of
        /// columns.
        /// </summary>
        public int Count
        {
            get
            {
                var num = 0;
                foreach (var list in map.Values)
                {
                    num += list.Count;
                }
                return num;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the binding from its column's list but leaves the key and the list in the map,
        /// even when the list becomes empty.
        /// </summary>
        public bool Remove(CellRangeFillerBinding item)
        {
            if (item == null)
            {
                return false;
            }
            List<CellRangeFillerBinding> list;
            return map.TryGetValue(item.ColumnName, out list) && list.Remove(item);
        }

        #endregion

        #region IEnumerable<CellRangeFillerBinding> Members

        /// <summary>
        /// Yields the bindings column by column. Adding or removing bindings while enumerating
        /// makes the underlying dictionary or list enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<CellRangeFillerBinding> GetEnumerator()
        {
            foreach (var list in map.Values)
            {
                foreach (var item in list)
                {
                    yield return item;
                }
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
