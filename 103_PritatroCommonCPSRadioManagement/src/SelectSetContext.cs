/*
 * Backs selection of a Set from an observable list and keeps a SetsCount property in step with
 * that list. The constructor creates an empty list and subscribes to its CollectionChanged;
 * replacing Sets moves that subscription to the new list, and Dispose removes it and clears the
 * references. Changing IsFurtherSelectionNeeded mirrors the flag onto RefField.IsReferParentSet
 * whenever a reference field is set. DataSourceSet is a separate holder of string-keyed collection
 * views.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    public class SelectSetContext : ContextBase
    {
        private Set selectedSet;

        private ListField refField;

        /// <summary>
        /// The sets
        /// </summary>

        private ObservableCollection<Set> sets;
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectSetContext"/> class.
        /// </summary>
        public SelectSetContext()
        {
            // Starting with an empty list means SetsCount reads 0 rather than failing on a fresh
            // instance.
            this.sets = new ObservableCollection<Set>();
            this.sets.CollectionChanged += this.SetsCollectionChanged;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SelectSetContext"/> class.
        /// </summary>
        ~SelectSetContext()
        {
            // Runs the same cleanup from the finalizer, passing false for disposing.
            this.Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            this.selectedSet = null;
            this.refField = null;
            // Unsubscribing drops the list's reference to this context, so a list held elsewhere
            // does not keep it alive through the handler.
            if (this.sets != null)
            {
                this.sets.CollectionChanged -= this.SetsCollectionChanged;
            }

            this.sets = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the IsFurtherSelectionNeeded
        /// </summary>
        public bool IsFurtherSelectionNeeded
        {
            get
            {
                return this.isFurtherSelectionNeeded;
            }

            set
            {
                if (value != this.isFurtherSelectionNeeded)
                {
                    this.isFurtherSelectionNeeded = value;
                    // With no RefField the flag changes alone; otherwise IsReferParentSet becomes
                    // true when further selection is needed and false when it is not.
                    if (this.refField != null)
                    {
                        if (!this.IsFurtherSelectionNeeded) { this.refField.IsReferParentSet = false; }
                        else { this.refField.IsReferParentSet = true; }
                    }
                    this.RaisePropertyChanged("IsFurtherSelectionNeeded");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RefField
        /// </summary>
        public ListField RefField
        {
            get
            {
                return this.refField;
            }

            set
            {
                if (value != this.refField)
                {
                    this.refField = value;
                    this.RaisePropertyChanged("RefField");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedSet
        /// </summary>
        public Set SelectedSet
        {
            get
            {
                return this.selectedSet;
            }

            set
            {
                if (value != this.selectedSet)
                {
                    this.selectedSet = value;
                    this.RaisePropertyChanged("SelectedSet");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Sets
        /// </summary>
        public ObservableCollection<Set> Sets
        {
            get
            {
                return this.sets;
            }

            set
            {
                if (value != this.sets)
                {
                    // The handler is taken off the old list so its later changes no longer raise
                    // SetsCount here.
                    if (this.sets != null)
                    {
                        this.sets.CollectionChanged -= this.SetsCollectionChanged;
                    }

                    this.sets = value;
                    this.RaisePropertyChanged("Sets");
                    this.sets.CollectionChanged += this.SetsCollectionChanged;
                    // Raised after the new list is hooked, since its count can differ from the old
                    // one: replacing a list of 3 sets with one of 5 moves SetsCount from 3 to 5.
                    this.RaisePropertyChanged("SetsCount");
                }
            }
        }

        /// <summary>
        /// Any add, remove, replace, move or reset on the current list announces a fresh SetsCount.
        /// </summary>
        private void SetsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RaisePropertyChanged("SetsCount");
        }

        public int SetsCount
        {
            get { return this.Sets.Count; }
        }

        private bool isFurtherSelectionNeeded;
    }

    public class DataSourceSet
    {
        public Dictionary<string, ICollectionView> Setsdictionary { get; set; }
    }
}
