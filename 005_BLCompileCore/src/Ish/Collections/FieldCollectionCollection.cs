using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Collections
{
    /// <summary>
    /// A collection of FieldCollection
    /// </summary>
    public class FieldCollectionCollection : Collection<FieldCollection>, ICollectionFind<FieldCollection>
    {
        /// <summary>
        /// Handles the actual storage of the items
        /// </summary>
        private List<FieldCollection> items;

        /// <summary>
        /// Initializes a new instance of the FieldCollectionCollection class.
        /// </summary>
        public FieldCollectionCollection()
        {
            // A second list mirrors the base Collection; every override below updates both, so
            // Find and FindAll see the same items.
            this.items = new List<FieldCollection>();
        }

        /// <summary>
        /// Inserts an element into the System.Collections.ObjectModel.Collection(Of 
        /// FieldCollection) at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        protected override void InsertItem(int index, FieldCollection item)
        {
            // The base is updated first so a failed insert leaves the mirror unchanged.
            base.InsertItem(index, item);
            this.items.Insert(index, item);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to be replaced.</param>
        /// <param name="item">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, FieldCollection item)
        {
            // The base is updated first so a failed set leaves the mirror unchanged.
            base.SetItem(index, item);
            this.items[index] = item;
        }

        /// <summary>
        /// Removes the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to be removed.</param>
        protected override void RemoveItem(int index)
        {
            // The base is updated first so a failed removal leaves the mirror unchanged.
            base.RemoveItem(index);
            this.items.RemoveAt(index);
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // Both lists are cleared so the mirror stays equal to the base.
            base.ClearItems();
            this.items.Clear();
        }

        #region ICollectionFind<FieldCollection> Members

        /// <summary>
        /// Searches for an element that matches the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <returns>The first occurrence of an element that matches the conditions defined by match, if found; otherwise, null.</returns>
        public FieldCollection Find(Predicate<FieldCollection> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            foreach (FieldCollection value in this.items)
            {
                if (match(value) == true)
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches for all elements that match the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <returns>A collection containing all the elements that match the conditions defined by match.</returns>
        public ICollection<FieldCollection> FindAll(Predicate<FieldCollection> match)
        {
            // The result is a new List, so changes to it do not change this collection.
            return this.items.FindAll(match);
        }

        #endregion
    }
}
