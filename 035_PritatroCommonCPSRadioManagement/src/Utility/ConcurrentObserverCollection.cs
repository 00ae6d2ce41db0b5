/*
 * Mirrors an observable source collection behind one fixed leading item, so index 0 holds the item
 * given at construction and index i+1 holds source item i. The constructor copies the source's
 * items, puts the fixed item in front, then resyncs after every source change.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    public class ConcurrentObserverCollection<T> : ObservableCollection<T>
    {
        private readonly ObservableCollection<T> targetCollection;

        public ConcurrentObserverCollection(T fixItem, ObservableCollection<T> targetCollection) : base(targetCollection)
        {
            this.Insert(0, fixItem);
            this.targetCollection = targetCollection;
            this.targetCollection.CollectionChanged += targetCollection_CollectionChanged;
        }

        private void targetCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Example: this is [f,a,b,c] and the source becomes [a,c]; slot 2 is overwritten with
            // c, then the trailing c at index 3 is removed.
            T[] nowItems = this.targetCollection.ToArray();
            for (int i = 0; i < nowItems.Length; i++)
            {
                if (i + 1 < this.Count)
                {
                    if (!this[i + 1].Equals(nowItems[i]))
                    {
                        this[i + 1] = nowItems[i];
                    }
                }
                else
                {
                    this.Add(nowItems[i]);
                }
            }

            // There is no increment: RemoveAt shifts later items down, so index i is removed until
            // Count equals the source length plus one.
            for (int i = nowItems.Length + 1; i < this.Count;)
            {
                this.RemoveAt(i);
            }
        }
    }
}
