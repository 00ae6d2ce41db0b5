using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;


namespace BL.Compile.Core.Ish.Collections
{
    /// <summary>
    /// A collection of field layouts
    /// </summary>
    public class FieldLayoutCollection : System.Collections.Generic.ICollection<Layouts.FieldLayout>, IEnumerable<Layouts.FieldLayout>, IEnumerable, ICollectionFind<Layouts.FieldLayout>
    {
        /// <summary>
        /// A list of the items in this collection
        /// </summary>
        private SortedList<int, Layouts.FieldLayout> list;

        /// <summary>
        /// Initializes a new instance of the FieldLayoutCollection class.
        /// </summary>
        /// <param name="parent">Parent block layout</param>
        public FieldLayoutCollection(Layouts.DataAreaLayout parent)
        {
            // Layouts are keyed by Id and kept sorted by the byte and bit offset packed into that
            // Id, not by number value.
            this.Comparer = new FieldLayoutPositionComparer();            
            this.list = new SortedList<int, Layouts.FieldLayout>(this.Comparer);
            this.Parent = parent ?? throw new ArgumentNullException("parent");
        }

        /// <summary>
        /// This constructor leaves Parent null, so Add and Find by offset throw a
        /// NullReferenceException; only Add_Internal works.
        /// </summary>
        public FieldLayoutCollection()
        {
            this.Comparer = new FieldLayoutPositionComparer();
            this.list = new SortedList<int, Layouts.FieldLayout>(this.Comparer);
        }

        /// <summary>
        /// Gets the collection's parent block layout.
        /// </summary>
        public Layouts.DataAreaLayout Parent { get; private set; }

        /// <summary>
        /// Gets the comparer used to position FieldLayout in the collection
        /// </summary>
        private FieldLayoutPositionComparer Comparer { get; set; }

        #region ICollection<FieldLayout> Members

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        public void Add(Layouts.FieldLayout item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // A layout can belong to one collection at a time; Remove or Clear must run before it
            // is added elsewhere.
            if (item.Parent != null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Field {0} has parent {1}", item.Name, item.Parent.Name));
            }

            // The field must end inside the block: offset 10 with size 8 needs a block of at least
            // 18 bytes.
            if ((item.Offset + item.Size) > this.Parent.Size)
            {
                throw new ArgumentOutOfRangeException("item", string.Format(CultureInfo.InvariantCulture, "Block Size is too small. Field {0}. Offset {1} + Field Size {2} > Block Size {3}", item.Name, item.Offset, item.Size, this.Parent.Size));
            }

            // The parent is set before the key check, so a duplicate Id throws with Parent already
            // set.
            item.Parent = this.Parent;
            this.Add_Internal(item);
        }

        /// <summary>
        /// Internal method that adds a field layout without the parent and block size checks
        /// </summary>
        /// <param name="item">Field layout to add</param>
        /// <exception cref="Exception">Thrown when a field layout with the same key already exists</exception>
        internal void Add_Internal(Layouts.FieldLayout item)
        {
            // Ids must be unique in the collection; two layouts with the same byte and bit offset
            // compare as equal keys and also collide.
            if (!this.list.ContainsKey(item.Id))
            {
                this.list.Add(item.Id, item);
            }
            else
                throw new Exception(item.Name + ": " + item.Id.ToString() + " Error!!!  Key Already exists");
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            // Parents are released first so the layouts can be added to another collection.
            foreach (Layouts.FieldLayout item in this.list.Values)
            {
                item.Parent = null;
            }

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
        public bool Contains(Layouts.FieldLayout item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // A layout owned by another parent is reported absent even if its Id matches.
            if (item.Parent != this.Parent)
            {
                return false;
            }

            return this.list.ContainsKey(item.Id);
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
        public void CopyTo(Layouts.FieldLayout[] array, int arrayIndex)
        {
            // Copies in offset order, not in order of addition.
            this.list.Values.CopyTo(array, arrayIndex);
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
        public bool Remove(Layouts.FieldLayout item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Only a layout owned by this parent can be removed; any other throws instead of
            // returning false.
            if (item.Parent != this.Parent)
            {
                throw new ArgumentException("item");
            }
            // The parent is cleared even when no entry with the Id is found.
            item.Parent = null;
            return this.list.Remove(item.Id);
        }

        #endregion

        #region IEnumerable<FieldLayout> Members

        /// <summary>
        /// Returns an IEnumerator<FieldLayout> so you can use foreach loops.
        /// </summary>
        /// <returns>An IEnumerator<FieldLayout></returns>
        public IEnumerator<Layouts.FieldLayout> GetEnumerator()
        {
            // Yields layouts in ascending byte offset; within a byte, higher bit offsets come
            // first.
            foreach (Layouts.FieldLayout value in this.list.Values)
            {
                
                yield return value;
                
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an IEnumerator<FieldLayout> so you can use foreach loops.
        /// </summary>
        /// <returns>An IEnumerator<FieldLayout></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (Layouts.FieldLayout value in this.list.Values)
            {
                yield return value;
            }
        }

        #endregion

        #region ICollectionFind<FieldLayout> Members

        /// <summary>
        /// Searches for all elements that match the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <returns>A collection containing all the elements that match the conditions defined by match.</returns>
        public ICollection<Layouts.FieldLayout> FindAll(Predicate<Layouts.FieldLayout> match)
        {
            // Copies the values first so the predicate works on a snapshot in offset order.
            return new List<Layouts.FieldLayout>(this.list.Values).FindAll(match);
        }

        /// <summary>
        /// Searches for an element that matches the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <returns>The first occurrence of an element that matches the conditions defined by match, if found; otherwise, null.</returns>
        public Layouts.FieldLayout Find(Predicate<Layouts.FieldLayout> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            // The first match in offset order wins.
            foreach (Layouts.FieldLayout layout in this.list.Values)
            {
                if (match(layout) == true)
                {
                    return layout;
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Searches for a field that starts at a particular offset.
        /// </summary>
        /// <remarks>This function only searches for fields that start on a byte boundary.</remarks>
        /// <param name="byteOffset">Offset of the field to locate</param>
        /// <returns>Field definition to locate</returns>
        public Layouts.FieldLayout Find(int byteOffset)
        {
            // By default we set Least signifcant bit offset to 7
            const int LeastSignificateBitOffset = 7;
            // Byte-level fields are keyed with bit offset 7, so only those fields are found here.
            return this.Find(byteOffset, LeastSignificateBitOffset);
        }

        /// <summary>
        /// Searches for a field that contains a bit (bit level searches)
        /// </summary>
        /// <param name="byteOffset">Offset of the field</param>
        /// <param name="bitOffset">Offset of the bit in the field</param>
        public Layouts.FieldLayout Find(int byteOffset, int bitOffset)
        {
            // The key packs the type in bits 0 to 13, the area type in bits 14 and 15, the byte
            // offset in bits 16 to 28 and the bit offset in bits 29 to 31; for example, type 5,
            // area 1, byte 3, bit 7 gives 0xE0034005.
            int fieldHash = this.Parent.Parent.IshTypes[0].Value & 0x3FFF |
                         ((int)this.Parent.AreaType << 14) & 0xC000 |
                         ((byteOffset << 16) & 0x1FFF0000) |
                         (bitOffset << 29);

            Layouts.FieldLayout layout;
            // A lookup only hits when every part of the key matches, including the type and area
            // of this parent.
            if (this.list.TryGetValue(fieldHash, out layout))
            {
                return layout;
            }

            return null;
        }

        /// <summary>
        /// Gets an object from the collection.
        /// </summary>
        /// <param name="index">Index of the element</param>
        public Layouts.FieldLayout this[int index]
        {
            get
            {
                // The index follows offset order, not the order in which items were added.
                return this.list.Values[index];
            }
        }
    }

    /// <summary>
    /// Object used to sort field locations by position
    /// </summary>
    public class FieldLayoutPositionComparer : IComparer<int>
    {
        /// <summary>
        /// Initializes a new instance of the FieldLayoutPositionComparer class.
        /// </summary>
        public FieldLayoutPositionComparer()
        {
            // nothing to do here...
        }

        #region IComparer<int> Members

        /// <summary>
        /// Compares two objects and returns a result indicating whether one is
        /// greater than, equal to, or less than the other.
        /// </summary>
        /// <param name="x">First item to compare</param>
        /// <param name="y">Second item to compare</param>
        public int Compare(int x, int y)
        {
            // Do the byte offset compare first
            const int ByteOffsetShift = 16;
            // Only the byte and bit offset parts of the key are compared; type and area bits are
            // ignored, so keys that differ only there are equal.
            const long ByteOffsetMask = 0x1FFF0000L;
            const int ByteOffsetLengthMask = 0x1FFF;
            const int BitOffsetShift = 29;
            const long BitOffsetMask = 0xE0000000L;
            const int BitOffsetLengthMask = 0x07;
            // The uint cast keeps the shift logical, so a bit offset of 4 or more, which sets the
            // sign bit, does not spread into the byte offset.
            int xByteOffset = (int)(((uint)(x & ByteOffsetMask)) >> ByteOffsetShift) & ByteOffsetLengthMask;
            int xBitOffset = (int)(((uint)(x & BitOffsetMask)) >> BitOffsetShift) & BitOffsetLengthMask;

            int yByteOffset = (int)(((uint)(y & ByteOffsetMask)) >> ByteOffsetShift) & ByteOffsetLengthMask;
            int yBitOffset = (int)(((uint)(y & BitOffsetMask)) >> BitOffsetShift) & BitOffsetLengthMask;

            if (xByteOffset < yByteOffset)
            {
                return -1;
            }

            if (xByteOffset > yByteOffset)
            {
                return 1;
            }

            // Within one byte a higher bit offset sorts first, so bit 7 comes before bit 0.
            if (xBitOffset > yBitOffset)
            {
                return -1;
            }

            if (xBitOffset < yBitOffset)
            {
                return 1;
            }

            return 0;
        }

        #endregion
    }
}
