namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// ObservableCollection whose range operations (AddRange, InsertRange, RemoveRange, Reset,
    /// ResetRange, MoveRange) change the list at once and raise one Reset notification instead of
    /// one per item. While SuppressNotification is set no notification is raised; clearing it
    /// raises one Reset if the list changed meanwhile.
    /// </summary>
    public class ObservableCollectionFast<T> : ObservableCollection<T>
    {
        private bool suppressNotification;

        private bool changedWhileSuppressed;

        public ObservableCollectionFast()
        {
        }

        public ObservableCollectionFast(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public bool SuppressNotification
        {
            get
            {
                return suppressNotification;
            }

            set
            {
                suppressNotification = value;
                if (!value && changedWhileSuppressed)
                {
                    changedWhileSuppressed = false;
                    RaiseReset();
                }
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            InsertRange(Count, items);
        }

        public void InsertRange(int index, IEnumerable<T> items)
        {
            CheckReentrancy();
            foreach (var item in items.ToList())
            {
                Items.Insert(index++, item);
            }

            RaiseReset();
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            CheckReentrancy();
            foreach (var item in items.ToList())
            {
                Items.Remove(item);
            }

            RaiseReset();
        }

        /// <summary>
        /// Replaces the whole content with the given items.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            ResetRange(0, Count, items);
        }

        /// <summary>
        /// Replaces the count items starting at index with the given items.
        /// </summary>
        public void ResetRange(int index, int count, IEnumerable<T> items)
        {
            CheckReentrancy();
            var newItems = items.ToList();
            for (var i = 0; i < count; i++)
            {
                Items.RemoveAt(index);
            }

            foreach (var item in newItems)
            {
                Items.Insert(index++, item);
            }

            RaiseReset();
        }

        /// <summary>
        /// Moves count items starting at oldIndex so that the first of them ends at newIndex, as
        /// Move does for one item.
        /// </summary>
        public void MoveRange(int oldIndex, int newIndex, int count)
        {
            CheckReentrancy();
            var moved = Items.Skip(oldIndex).Take(count).ToList();
            for (var i = 0; i < moved.Count; i++)
            {
                Items.RemoveAt(oldIndex);
            }

            newIndex = System.Math.Min(newIndex, Items.Count);
            foreach (var item in moved)
            {
                Items.Insert(newIndex++, item);
            }

            RaiseReset();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (suppressNotification)
            {
                changedWhileSuppressed = true;
                return;
            }

            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!suppressNotification)
            {
                base.OnPropertyChanged(e);
            }
        }

        private void RaiseReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
