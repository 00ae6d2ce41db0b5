using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    /// <summary>
    /// Adds the items of a sequence to an observable collection one by one, in order.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
