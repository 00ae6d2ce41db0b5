/*
 * Stores the structure layouts of one partition in three dictionaries keyed by integer type value.
 * Composite layouts are keyed by their composite type. List layouts are keyed by their header type
 * and, when they have one, also by their listlet type. Adding a layout claims each of its IshTypes
 * by setting their Partition, and Add refuses a type whose Partition is already set; removing a
 * layout clears those Partitions. Counting, enumerating, copying and predicate searches walk only
 * the composite and header dictionaries, so a list layout is seen once even when it is also keyed
 * by listlet. Composites and Lists return this same object viewed through the narrower collection
 * interface.
 */
using System;
using System.Collections.Generic;

namespace BL.Compile.Core.Ish.Collections
{
    public class StructureLayoutCollection : ICollection<Layouts.StructureLayout>,
        IStructureLayoutCollectionFind<Layouts.StructureLayout, IshType>,
        ICollection<Layouts.CompositeLayout>,
        IStructureLayoutCollectionFind<Layouts.CompositeLayout, CompositeType>,
        ICollection<Layouts.ListLayout>,
        IStructureLayoutCollectionFind<Layouts.ListLayout, ListHeaderType>,
        IStructureLayoutCollectionFind<Layouts.ListLayout, ListListletType>
    {
        //--------------------------------------------------------------------------
        // Constructors
        //--------------------------------------------------------------------------
        public StructureLayoutCollection(Partition partition)
        {
            // A partition is required because the IshTypes of every added layout are stamped with
            // it.
            if (partition == null) { throw new ArgumentNullException("partition"); }
            this.partition = partition;

            // Keys are IshType.Value numbers. The dictionaries are independent, so the same number
            // can be a key in more than one of them.
            this.compositeLayouts = new Dictionary<int, Layouts.CompositeLayout>();
            this.headerListLayouts = new Dictionary<int, Layouts.ListLayout>();
            this.listletListLayouts = new Dictionary<int, Layouts.ListLayout>();
        }

        //--------------------------------------------------------------------------
        // Properties
        //--------------------------------------------------------------------------
        public ICollection<Layouts.CompositeLayout> Composites
        {
            // Returning this as ICollection<CompositeLayout> routes Count and enumeration to the
            // explicit composite-only members, so Composites.Count is the size of the composite
            // dictionary.
            get { return this; }
        }
        public ICollection<Layouts.ListLayout> Lists
        {
            get { return this; }
        }

        //--------------------------------------------------------------------------
        // Fields
        //--------------------------------------------------------------------------
        private readonly Partition partition;
        private readonly Dictionary<int, Layouts.CompositeLayout> compositeLayouts;
        private readonly Dictionary<int, Layouts.ListLayout> headerListLayouts;
        /// <summary>
        /// Holds the same ListLayout objects as headerListLayouts, but only those with a listlet
        /// type, keyed by that type. It serves lookups only and is left out of counts and
        /// enumeration.
        /// </summary>
        private readonly Dictionary<int, Layouts.ListLayout> listletListLayouts;

        //--------------------------------------------------------------------------
        // ICollection<StructureLayout>
        //--------------------------------------------------------------------------
        public void Add(Layouts.StructureLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Dispatches on the runtime type to the typed Add overload; any other StructureLayout
            // subclass throws InvalidCastException.
            if (item is Layouts.CompositeLayout) { Add(item as Layouts.CompositeLayout); }
            else if (item is Layouts.ListLayout) { Add(item as Layouts.ListLayout); }
            else { throw new InvalidCastException(); }
        }
        public void Clear()
        {
            this.compositeLayouts.Clear();
            this.headerListLayouts.Clear();
            this.listletListLayouts.Clear();
        }
        public Boolean Contains(Layouts.StructureLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // This matches on values, not keys, so it scans the layouts using their default
            // equality. List layouts are checked in the header dictionary, which holds every
            // stored list.
            if (item is Layouts.CompositeLayout) { return compositeLayouts.ContainsValue(item as Layouts.CompositeLayout); }
            else if (item is Layouts.ListLayout) { return headerListLayouts.ContainsValue(item as Layouts.ListLayout); }
            else { throw new InvalidCastException(); }
        }
        public Boolean Contains(IshType ishType)
        {
            if (ishType == null) { throw new ArgumentNullException("ishType"); }

            // Only the number is compared, across all three dictionaries, so a CompositeType
            // argument matches a stored header type that has the same number.
            return (compositeLayouts.ContainsKey(ishType.Value)
                || headerListLayouts.ContainsKey(ishType.Value)
                || listletListLayouts.ContainsKey(ishType.Value));
        }
        public void CopyTo(Layouts.StructureLayout[] array, Int32 arrayIndex)
        {
            if (array == null) { throw new ArgumentNullException("array"); }

            // Writes composites first, then lists. The array needs room for Count items from
            // arrayIndex; otherwise an IndexOutOfRangeException is thrown after some items are
            // already written.
            foreach (Layouts.StructureLayout layout in this) { array[arrayIndex++] = layout; }
        }
        public Int32 Count
        {
            // A list layout counts once even when it also has a listlet key. With 2 composites and
            // 3 lists, 2 of which have listlets, Count is 5.
            get { return this.compositeLayouts.Count + this.headerListLayouts.Count; }
        }
        public Boolean IsReadOnly
        {
            get { return false; }
        }

        public Boolean Remove(Layouts.StructureLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            if (item is Layouts.CompositeLayout) { return Remove(item as Layouts.CompositeLayout); }
            else if (item is Layouts.ListLayout) { return Remove(item as Layouts.ListLayout); }
            else { throw new InvalidCastException(); }
        }

        public IEnumerator<Layouts.StructureLayout> GetEnumerator()
        {
            foreach (Layouts.StructureLayout layout in this.compositeLayouts.Values) { yield return layout; }
            foreach (Layouts.StructureLayout layout in this.headerListLayouts.Values) { yield return layout; }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Checks composites, then headers, then listlets, and the first hit wins. If 7 is a key in
        /// both the composite and header dictionaries, the composite layout is returned.
        /// </summary>
        public Layouts.StructureLayout Find(Int32 type)
        {
            Layouts.CompositeLayout compositeLayout;
            if (this.compositeLayouts.TryGetValue(type, out compositeLayout)) { return compositeLayout; }

            Layouts.ListLayout listLayout;

            if (this.headerListLayouts.TryGetValue(type, out listLayout)) { return listLayout; }
            if (this.listletListLayouts.TryGetValue(type, out listLayout)) { return listLayout; }
            return null;
        }

        /// <summary>
        /// Also reports which of the layout's types matched the number: the composite, header or
        /// listlet type. Both outputs are null when nothing matches.
        /// </summary>
        public Layouts.StructureLayout Find(Int32 type, out IshType ishType)
        {
            Layouts.CompositeLayout compositeLayout;
            if (this.compositeLayouts.TryGetValue(type, out compositeLayout)) { ishType = compositeLayout.CompositeType; return compositeLayout; }

            Layouts.ListLayout listLayout;
            if (this.headerListLayouts.TryGetValue(type, out listLayout)) { ishType = listLayout.HeaderType; return listLayout; }
            if (this.listletListLayouts.TryGetValue(type, out listLayout)) { ishType = listLayout.ListletType; return listLayout; }

            ishType = null;
            return null;
        }

        /// <summary>
        /// A composite, header or listlet type that is missing returns null, but any other type
        /// throws InvalidCastException; a null ishType also reaches the throw.
        /// </summary>
        public Layouts.StructureLayout Find(IshType ishType)
        {
            Layouts.ListLayout listLayout;
            if (ishType is CompositeType)
            {
                Layouts.CompositeLayout compositeLayout;
                if (this.compositeLayouts.TryGetValue(ishType.Value, out compositeLayout)) { return compositeLayout; }
                return null;
            }
            if (ishType is ListHeaderType) { return this.headerListLayouts.TryGetValue(ishType.Value, out listLayout) ? listLayout : null; }
            if (ishType is ListListletType) { return this.listletListLayouts.TryGetValue(ishType.Value, out listLayout) ? listLayout : null; }
            throw new InvalidCastException();
        }

        /// <summary>
        /// Tests composites before lists and returns the first match in that order, or null if none
        /// matches.
        /// </summary>
        public Layouts.StructureLayout Find(Predicate<Layouts.StructureLayout> match)
        {
            if (match == null) { throw new ArgumentNullException("match"); }

            foreach (Layouts.StructureLayout layout in this.compositeLayouts.Values) { if (match(layout)) { return layout; } }
            foreach (Layouts.StructureLayout layout in this.headerListLayouts.Values) { if (match(layout)) { return layout; } }
            return null;
        }


        public ICollection<Layouts.StructureLayout> FindAll(Predicate<Layouts.StructureLayout> match)
        {
            if (match == null) { throw new ArgumentNullException("match"); }

            List<Layouts.StructureLayout> layouts = new List<Layouts.StructureLayout>();
            foreach (Layouts.StructureLayout layout in this.compositeLayouts.Values) { if (match(layout)) { layouts.Add(layout); } }
            foreach (Layouts.StructureLayout layout in this.headerListLayouts.Values) { if (match(layout)) { layouts.Add(layout); } }
            return layouts;
        }

        //--------------------------------------------------------------------------
        // ICollection<CompositeLayout>
        //--------------------------------------------------------------------------
        public void Add(Layouts.CompositeLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Verify/Use all the IshTypes in the layout.
            foreach (IshType type in item.IshTypes)
            {
                // A type that already has a Partition throws ArgumentException, and types earlier
                // in the loop keep this partition. A composite type value that is already stored
                // makes the dictionary Add throw after all the types have been stamped.
                if (type.Partition != null) { throw new ArgumentException("layout"); }
                type.Partition = this.partition;
            }

            // Store the layout by its composite type.
            this.compositeLayouts.Add(item.CompositeType.Value, item);
        }
        public Boolean Contains(Layouts.CompositeLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Membership is by composite type number, so a different layout object with the same
            // composite type counts as contained.
            return this.compositeLayouts.ContainsKey(item.CompositeType.Value);
        }
        public void CopyTo(Layouts.CompositeLayout[] array, Int32 arrayIndex)
        {
            if (array == null) { throw new ArgumentNullException("array"); }

            foreach (Layouts.CompositeLayout layout in this.compositeLayouts.Values) { array[arrayIndex++] = layout; }
        }

        public Boolean Remove(Layouts.CompositeLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Removal is by composite type number. The argument's IshTypes are released, by
            // nulling their Partition, only when an entry was actually removed.
            if (!this.compositeLayouts.Remove(item.CompositeType.Value)) { return false; }

            // Mark all IshTypes as NOT in use.
            foreach (IshType type in item.IshTypes) { type.Partition = null; }
            return true;
        }

        Int32 ICollection<Layouts.CompositeLayout>.Count
        {
            get { return this.compositeLayouts.Count; }
        }

        IEnumerator<Layouts.CompositeLayout> IEnumerable<Layouts.CompositeLayout>.GetEnumerator()
        {
            foreach (Layouts.CompositeLayout layout in this.compositeLayouts.Values) { yield return layout; }
        }

        Layouts.CompositeLayout IStructureLayoutCollectionFind<Layouts.CompositeLayout, CompositeType>.Find(Int32 type)
        {
            Layouts.CompositeLayout compositeLayout;
            if (this.compositeLayouts.TryGetValue(type, out compositeLayout)) { return compositeLayout; }
            return null;
        }

        public Layouts.CompositeLayout Find(CompositeType ishType)
        {
            if (ishType == null) { throw new ArgumentNullException("ishType"); }

            Layouts.CompositeLayout layout;
            if (this.compositeLayouts.TryGetValue(ishType.Value, out layout)) { return layout; }
            return null;
        }

        public Layouts.CompositeLayout Find(Predicate<Layouts.CompositeLayout> match)
        {
            if (match == null) { throw new ArgumentNullException("match"); }

            foreach (Layouts.CompositeLayout layout in this.compositeLayouts.Values) { if (match(layout)) { return layout; } }
            return null;
        }

        public ICollection<Layouts.CompositeLayout> FindAll(Predicate<Layouts.CompositeLayout> match)
        {
            if (match == null) { throw new ArgumentNullException("match"); }

            List<Layouts.CompositeLayout> layouts = new List<Layouts.CompositeLayout>();
            foreach (Layouts.CompositeLayout layout in this.compositeLayouts.Values) { if (match(layout)) { layouts.Add(layout); } }
            return layouts;
        }

        //--------------------------------------------------------------------------
        // ICollection<ListLayout>
        //--------------------------------------------------------------------------
        public void Add(Layouts.ListLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Verify/Use all the IshTypes in the layout.
            foreach (IshType type in item.IshTypes)
            {
                // As with composites, each IshType must be unclaimed before it is stamped with
                // this partition.
                if (type.Partition != null) { throw new ArgumentException("layout"); }
                type.Partition = this.partition;
            }

            // Store the layout by its header and listlet types.
            this.headerListLayouts.Add(item.HeaderType.Value, item);
            // A layout without a listlet type can be reached only through the header dictionary. A
            // listlet value that is already present makes Add throw after the header entry has
            // been stored.
            if (item.ListletType != null) { this.listletListLayouts.Add(item.ListletType.Value, item); }
        }
        public Boolean Contains(Layouts.ListLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Keyed on the header type only, which every stored list layout has.
            return (this.headerListLayouts.ContainsKey(item.HeaderType.Value));
        }
        public void CopyTo(Layouts.ListLayout[] array, Int32 arrayIndex)
        {
            if (array == null) { throw new ArgumentNullException("array"); }

            foreach (Layouts.ListLayout layout in this.headerListLayouts.Values) { array[arrayIndex++] = layout; }
        }

        public Boolean Remove(Layouts.ListLayout item)
        {
            if (item == null) { throw new ArgumentNullException("item"); }

            // Removal keys on the header type. The listlet entry is dropped and the IshTypes are
            // released only when a header entry existed.
            if (!this.headerListLayouts.Remove(item.HeaderType.Value)) { return false; }
            if (item.ListletType != null) { this.listletListLayouts.Remove(item.ListletType.Value); }
            foreach (IshType type in item.IshTypes) { type.Partition = null; }
            return true;
        }

        Int32 ICollection<Layouts.ListLayout>.Count
        {
            // Counts each list layout once, by its header.
            get { return this.headerListLayouts.Count; }
        }

        IEnumerator<Layouts.ListLayout> IEnumerable<Layouts.ListLayout>.GetEnumerator()
        {
            foreach (Layouts.ListLayout layout in this.headerListLayouts.Values) { yield return layout; }
        }

        Layouts.ListLayout IStructureLayoutCollectionFind<Layouts.ListLayout, ListHeaderType>.Find(Int32 type)
        {
            Layouts.ListLayout listLayout;
            if (this.headerListLayouts.TryGetValue(type, out listLayout)) { return listLayout; }
            return null;
        }

        public Layouts.ListLayout Find(ListHeaderType ishType)
        {
            if (ishType == null) { throw new ArgumentNullException("ishType"); }

            Layouts.ListLayout layout;
            if (this.headerListLayouts.TryGetValue(ishType.Value, out layout)) { return layout; }
            return null;
        }

        Layouts.ListLayout IStructureLayoutCollectionFind<Layouts.ListLayout, ListListletType>.Find(Int32 type)
        {
            Layouts.ListLayout listLayout;
            if (this.listletListLayouts.TryGetValue(type, out listLayout))
            {
                // The stored layout's listlet value is compared with the requested number again
                // before the layout is returned.
                if (listLayout.ListletType.Value == type) 
                {
                    return listLayout; 
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up by listlet type number and returns the whole list layout that owns that
        /// listlet.
        /// </summary>
        public Layouts.ListLayout Find(ListListletType ishType)
        {
            if (ishType == null) { throw new ArgumentNullException("ishType"); }

            Layouts.ListLayout layout;
            if (this.listletListLayouts.TryGetValue(ishType.Value, out layout)) { return layout; }
            return null;
        }

        public Layouts.ListLayout Find(Predicate<Layouts.ListLayout> match)
        {
            if (match == null) { throw new ArgumentNullException("match"); }

            // Searches only the header dictionary, which already contains every stored list
            // layout.
            foreach (Layouts.ListLayout layout in this.headerListLayouts.Values) { if (match(layout)) { return layout; } }
            return null;
        }

        public ICollection<Layouts.ListLayout> FindAll(Predicate<Layouts.ListLayout> match)
        {
            if (match == null) { throw new ArgumentNullException("match"); }

            List<Layouts.ListLayout> layouts = new List<Layouts.ListLayout>();
            foreach (Layouts.ListLayout layout in this.headerListLayouts.Values) { if (match(layout)) { layouts.Add(layout); } }
            return layouts;
        }
    }
}
