/*
 * Generic base for elements that own named children of type T. Children live in a dictionary keyed
 * by name, and subclasses define the string indexer that fills it. Enumeration walks a copied
 * list, so the dictionary can be changed while a loop is running. The item also carries the mapped
 * base-set record, the mapped records and the item name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace BL.Compile.Definitions.CPElement
{
    public abstract class AbstractCPRepeatableItem<T> : AbstractCPElement, ICPRepeatableItem<T>
    {
        /// <summary>
        /// Children keyed by name; the indexers in the subclasses reject a second child with the
        /// same key.
        /// </summary>
        protected Dictionary<string, T> _dictCPField = new Dictionary<string, T>();
        /// <summary>
        /// Position of this item among its siblings; -1 marks the default item, which
        /// IsDefaultContainer reports.
        /// </summary>
        protected int _idx = -1;

        public abstract T this[string fieldName] { get; set; }


        public bool RemoveItem(string key)
        {
            return _dictCPField.Remove(key);
        }


        public int Index { get { return _idx; } }


        public IRecord MappedBaseSetRecord { get; set; }

        [XmlIgnore]
        public List<IRecord> MappedBLRecords { get; set; }

        /// <summary>
        /// Returns a new list on each call, so sorting or changing the result leaves the dictionary
        /// untouched.
        /// </summary>
        public List<T> GetItems()
        {
            return new List<T>(_dictCPField.Values);
        }

        public IIshItemName IshItem { get; set; }

        #region IEnumerable<T> Members

        /// <summary>
        /// Enumerates a snapshot that GetItems takes at construction, not the live dictionary.
        /// </summary>
        private class ItemsEnumerator : IEnumerator<T>
        {
            private readonly IEnumerator<T> ie;

            public ItemsEnumerator(AbstractCPRepeatableItem<T> rec)
            {
                ie = rec.GetItems().GetEnumerator();
            }

            public T Current
            {
                get { return ie.Current; }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                ie.Dispose();
            }

            object IEnumerator.Current
            {
                get { return ie.Current; }
            }

            public bool MoveNext()
            {
                return ie.MoveNext();
            }

            public void Reset()
            {
                ie.Reset();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new ItemsEnumerator(this);
        }



        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ItemsEnumerator(this);
        }

        #endregion
    }
}
