/*
 * Stores the items read from a partition image in three stores by kind: composites and list
 * headers in lists, and listlets in a dictionary keyed by item name. Add(IshItem) dispatches on
 * the runtime type. The ICollection<CompositeItem> members (Count, Contains, Remove, CopyTo,
 * enumeration) see only the composites. ListletFinder reads the listlet dictionary directly, so a
 * lookup by name reflects every add made so far. ListItems is set from outside once the lists are
 * assembled, and Clear resets it to null along with the three stores.
 */
namespace BL.Compile.Core.Ish.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using BL.Compile.Interface;

    /// <summary>
    /// The items read from a partition image, kept by kind. As a collection it is the composite
    /// items; list headers and listlets have their own views, and ListItems holds the lists once
    /// their fragments are assembled.
    /// </summary>
    public class IshItemCollection : ICollection<CompositeItem>
    {
        private readonly List<CompositeItem> composites = new List<CompositeItem>();
        private readonly List<ListHeaderItem> listHeaders = new List<ListHeaderItem>();
        /// <summary>
        /// Keyed by name, so at most one listlet per name is kept; Add overwrites an earlier one.
        /// </summary>
        private readonly Dictionary<IshItemName, ListListletItem> listlets = new Dictionary<IshItemName, ListListletItem>();

        public IshItemCollection(Partition partition)
        {
            this.Partition = partition ?? throw new ArgumentNullException(nameof(partition));
            // The finder keeps a reference to this collection rather than a copy, so listlets
            // added after construction are found.
            this.ListListletFinder = new ListletFinder(this);
        }

        public Partition Partition { get; }

        public ICollection<CompositeItem> Composites
        {
            get { return this.composites; }
        }

        public ICollection<ListHeaderItem> ListHeaders
        {
            get { return this.listHeaders; }
        }

        public ICollection<ListListletItem> ListListlets
        {
            // A live view over the dictionary's values, in the dictionary's enumeration order
            // rather than chain order.
            get { return this.listlets.Values; }
        }

        public IIshItemCollectionFind<ListListletItem, ListListletType> ListListletFinder { get; }

        /// <summary>
        /// Null until a caller assigns the assembled lists; Clear sets it back to null.
        /// </summary>
        public ListItemCollectionCollection ListItems { get; set; }

        /// <summary>
        /// Adds an item of any kind; a second listlet with the same name replaces the first.
        /// </summary>
        public void Add(IshItem item)
        {
            if (item is CompositeItem)
            {
                this.composites.Add((CompositeItem)item);
            }
            else if (item is ListHeaderItem)
            {
                this.listHeaders.Add((ListHeaderItem)item);
            }
            else if (item is ListListletItem)
            {
                this.listlets[item.Name] = (ListListletItem)item;
            }
            else
            {
                // Any other IshItem subtype is rejected and nothing is stored.
                throw new ArgumentException("Unknown item kind", nameof(item));
            }
        }

        public void Add(CompositeItem item)
        {
            // The cast selects the general overload; without it, this call would resolve to this
            // same method and recurse without end.
            this.Add((IshItem)item);
        }

        public void Clear()
        {
            this.composites.Clear();
            this.listHeaders.Clear();
            this.listlets.Clear();
            this.ListItems = null;
        }

        /// <summary>
        /// Only composites are searched, so a header or listlet added through Add is reported as
        /// absent here and cannot be removed by Remove.
        /// </summary>
        public bool Contains(CompositeItem item)
        {
            return this.composites.Contains(item);
        }

        public void CopyTo(CompositeItem[] array, int arrayIndex)
        {
            this.composites.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.composites.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(CompositeItem item)
        {
            return this.composites.Remove(item);
        }

        public IEnumerator<CompositeItem> GetEnumerator()
        {
            return this.composites.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private class ListletFinder : IIshItemCollectionFind<ListListletItem, ListListletType>
        {
            private readonly IshItemCollection items;

            public ListletFinder(IshItemCollection items)
            {
                this.items = items;
            }

            public ListListletItem Find(IshItemName name)
            {
                ListListletItem item;
                // Returns null when no listlet has that name.
                return this.items.listlets.TryGetValue(name, out item) ? item : null;
            }
        }
    }

    /// <summary>
    /// One list: its header first, then its listlets in chain order.
    /// </summary>
    public class ListItemCollection : Collection<IListNode>
    {
    }

    public class ListItemCollectionCollection : Collection<ListItemCollection>
    {
    }
}
