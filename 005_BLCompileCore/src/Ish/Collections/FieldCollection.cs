using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BL.Compile.Core.Ish.Collections
{
    /// <summary>
    /// A collection of fields
    /// </summary>
    public class FieldCollection : System.Collections.Generic.ICollection<Fields.Field>, IEnumerable<Fields.Field>, IEnumerable, ICollectionFind<Fields.Field>
    {
        /// <summary>
        /// A list of the items in this collection
        /// </summary>
        private List<Fields.Field> list;

        /// <summary>
        /// Initializes a new instance of the FieldCollection class.
        /// </summary>
        public FieldCollection()
        {
            // Order of addition is kept, and the same field may appear more than once.
            this.list = new List<Fields.Field>();
        }

        #region ICollection<Field> Members

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        public void Add(Fields.Field item)
        {
            // Nulls are rejected so Find and the layout searches can read field.Layout without a
            // check.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            
            this.list.Add(item);
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            this.list.Clear();
        }

        /// <summary>
        /// Determines whether the collection contains a 
        /// specific value.
        /// </summary>
        /// <param name="item">
        /// The object to locate in the collection.
        /// </param>
        /// <returns>
        /// true if item is found in the collection; otherwise, false.
        /// </returns>
        public bool Contains(Fields.Field item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Contains uses List equality, which for Field is reference equality unless a subclass
            // overrides Equals.
            return this.list.Contains(item);
        }

        /// <summary>
        /// Copies the entire collection to a compatible one-dimensional 
        /// array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional array that is the destination of the elements 
        /// copied from the collection. The array must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based index in array at which copying begins.
        /// </param>
        public void CopyTo(Fields.Field[] array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return this.list.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the collection.
        /// </summary>
        /// <param name="item">
        /// The object to remove from the collection.
        /// </param>
        /// <returns>
        /// true if item was successfully removed from the collection;
        /// otherwise, false. This method also returns false if item is not found in the collection.
        /// </returns>
        public bool Remove(Fields.Field item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Only the first occurrence is removed.
            return this.list.Remove(item);
        }

        #endregion

        #region ICollectionFind<Field> Members

        /// <summary>
        /// Searches for an element that matches the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <returns>The first occurrence of an element that matches the conditions defined by match, if found; otherwise, null.</returns>
        public Fields.Field Find(Predicate<Fields.Field> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            foreach (Fields.Field field in this.list)
            {
                // The first match in order of addition wins.
                if (match(field) == true)
                {
                    return field;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches for an element with the specific layout.
        /// </summary>
        /// <param name="fieldLayout">The layout to search for.</param>
        /// <returns>The first occurrence of an element that matches the conditions, if found; otherwise, null.</returns>
        public Fields.Field Find(BL.Compile.Core.Ish.Layouts.FieldLayout fieldLayout)
        {
            // Searches the whole list, so an empty collection returns null.
            return this.Find(fieldLayout, 0, this.list.Count);
        }

        /// <summary>
        /// Searches for an element with the specific layout, and starts at the specified starting index.
        /// </summary>
        /// <param name="fieldLayout">The layout to search for.</param>
        /// <param name="startIndex">The start index of the list to start the search from.</param>
        /// <returns>The first occurrence of an element that matches the conditions, if found; otherwise, null.</returns>
        public Fields.Field Find(BL.Compile.Core.Ish.Layouts.FieldLayout fieldLayout, int startIndex)
        {
            // A startIndex past Count gives a negative count, which throws below.
            return this.Find(fieldLayout, startIndex, this.list.Count - startIndex);
        }

        /// <summary>
        /// Searches for an element with the specific layout, and starts at the specified starting index and count.
        /// </summary>
        /// <param name="fieldLayout">The layout to search for.</param>
        /// <param name="startIndex">The start index of the list to start the search from.</param>
        /// <param name="count">The number of elements to search.</param>
        /// <returns>The first occurrence of an element that matches the conditions, if found; otherwise, null.</returns>
        public Fields.Field Find(BL.Compile.Core.Ish.Layouts.FieldLayout fieldLayout, int startIndex, int count)
        {
            if (fieldLayout == null)
            {
                throw new ArgumentNullException("fieldLayout");
            }

            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }            
            
            // The start plus the count must stay inside the list; for example, with 5 items,
            // startIndex 3 and count 3 throws.
            if ((startIndex + count) > this.list.Count)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            for (int index = startIndex, lastIndex = startIndex + count - 1; index <= lastIndex; index++)
            {
                Fields.Field field = this.list[index];
                // Fields are matched by layout Id, not by layout reference, so two layouts with
                // the same Id match each other.
                if (field.Layout.Id == fieldLayout.Id)
                {
                    return field;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches for all elements that match the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <returns>A collection containing all the elements that match the conditions defined by match.</returns>
        public ICollection<Fields.Field> FindAll(Predicate<Fields.Field> match)
        {
            // The result is a new List, so changes to it do not change this collection.
            return this.list.FindAll(match);
        }

        #endregion

        /// <summary>
        /// Gets an object from the collection.
        /// </summary>
        /// <param name="index">Index of the element</param>
        public Fields.Field this[int index]
        {
            // An index out of range throws from List.
            get { return this.list[index]; }
        }

        #region IEnumerable<Field> Members

        /// <summary>
        /// Returns an IEnumerator<Field> so you can use foreach loops.
        /// </summary>
        /// <returns>An IEnumerator<Field></returns>
        public IEnumerator<Fields.Field> GetEnumerator()
        {
            foreach (Fields.Field value in this.list)
            {
                yield return value;
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an IEnumerator<Field> so you can use foreach loops.
        /// </summary>
        /// <returns>An IEnumerator<Field></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
