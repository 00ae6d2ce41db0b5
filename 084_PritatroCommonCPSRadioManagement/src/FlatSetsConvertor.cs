using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RefreshProperties = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Convert sets list to flat sets(filter fields and all children sets recursively) list with caching.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FlatSetsConvertor : IValueConverter
    {
        /// <summary>
        /// Cache of flat wrappers keyed by their parent set collection. Weak references let a
        /// wrapper be collected once no binding holds it, and dead entries are pruned during
        /// lookup.
        /// </summary>
        private static readonly List<WeakReference<FlatCollectionWrapper>> lastFlatCollectionList = new List<WeakReference<FlatCollectionWrapper>>();

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var parentSetCollection = value as ObservableCollection<Set>;
            // The test is on value, not on the cast result, so a non-null value of another type
            // goes on with a null collection and is cached under null like any other key.
            if (value == null)
            {
                return null;
            }

            // The static cache is shared by every converter instance, so lookup, pruning and
            // insertion are all done under one lock.
            lock (lastFlatCollectionList)
            {
                FlatCollectionWrapper flatWrapper;
                WeakReference<FlatCollectionWrapper> weakReference;
                // The index only advances on a live non-matching entry. After a removal the next
                // entry has shifted into slot i, so it must not be skipped.
                for (int i = 0; i < lastFlatCollectionList.Count;)
                {
                    WeakReference<FlatCollectionWrapper> flatWeakReference = lastFlatCollectionList[i];
                    FlatCollectionWrapper flatCollectionWrapper;
                    if (flatWeakReference.TryGetTarget(out flatCollectionWrapper))
                    {
                        // Matching is by reference identity. An equal but distinct collection gets
                        // its own wrapper.
                        if (flatCollectionWrapper.ParentSetsCollection == parentSetCollection)
                        {
                            // Every hit first asks each parent set to refresh for showing, even
                            // when the cached flat list is reused.
                            ToolsUtility.ForEach(flatCollectionWrapper.ParentSetsCollection, set =>
                                ConfigEditorUtility.NotifyWholeSetRefresh(set, true, RefreshProperties.RefreshPropertiesOperations.Show));
                            // A stale wrapper is unsubscribed before it is replaced, so the old
                            // one stops reacting to collection events. The same weak reference
                            // slot is retargeted, so the list keeps one entry per collection.
                            if (flatCollectionWrapper.NeedRenew())
                            {
                                flatCollectionWrapper.UnSubscribeEvent();
                                flatCollectionWrapper = new FlatCollectionWrapper(parentSetCollection);
                                flatWeakReference.SetTarget(flatCollectionWrapper);
                            }
                            return flatCollectionWrapper.FlatCollection;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        // The target was collected. The entry is dropped, and i stays where it is.
                        lastFlatCollectionList.RemoveAt(i);
                    }
                }

                // No live wrapper exists for this collection, so a new one is built and
                // registered.
                flatWrapper = new FlatCollectionWrapper(parentSetCollection);
                weakReference = new WeakReference<FlatCollectionWrapper>(flatWrapper);
                lastFlatCollectionList.Add(weakReference);

                return flatWrapper.FlatCollection;
            }
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way only; converting back always throws.
            throw new NotSupportedException();
        }
    }
}
