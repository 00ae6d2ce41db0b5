/*
 * Builds a grouped binding source from a collection of Set objects and a ListField pivot. If the
 * pivot lists exactly one set category, the source collection's default view is returned as is.
 * Otherwise the sets are split into one ObservableCollection per SetType, and each is wrapped in
 * its default ICollectionView. The resulting dictionary of views goes into a single DataSourceSet,
 * whose own default view is returned. A CollectionChanged handler keeps the per-type collections
 * in step on Add and Reset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class SelectSetsToDatasourceConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Exactly two values are required, and an unset or null pivot gives null. A first
            // value that is not an ObservableCollection<Set> also gives null through the as-cast
            // below.
            if (values == null || values.Length != 2
                || values[0]== DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue
                ||values[1]==null) return null;
            var ObservableCollectionSets = values[0] as ObservableCollection<Set>;
            if (ObservableCollectionSets == null) return null;
            var pivot = values[1] as ListField;
            // The pivot's entries are keyed by objects that carry a SetType. A count of one means
            // no grouping is needed.
            if (pivot.ReferSetCategorysPreloadFieldNames.Count == 1)
                return CollectionViewSource.GetDefaultView(ObservableCollectionSets);

            Dictionary<string, ObservableCollection<Set>> Setsdictionary = new Dictionary<string, ObservableCollection<Set>>();
            foreach (var s in pivot.ReferSetCategorysPreloadFieldNames)
            {               
                // Dictionary.Add throws if two entries share the same SetType.
                Setsdictionary.Add(s.Key.SetType, new ObservableCollection<Set>());
            }

            foreach (var set in ObservableCollectionSets)
            {
                // Every set's SetType must be one of the pivot's types; otherwise the indexer
                // throws KeyNotFoundException.
                Setsdictionary[set.SetType].Add(set);                
            }

            // The handler closes over this call's dictionary, so the grouped collections follow
            // later changes to the source. Remove, Replace and Move actions leave them unchanged.
            ObservableCollectionSets.CollectionChanged += new NotifyCollectionChangedEventHandler((sender, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // Invoke runs synchronously on the UI thread, so the grouped collections
                        // behind the views are modified only there, even when the source changes
                        // on another thread.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            foreach (var set in e.NewItems)
                            {
                                Setsdictionary[(set as Set).SetType].Add(set as Set);
                            }                           
                        });
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // A Reset event carries no item list, so every group is cleared and
                        // refilled from the source's current contents.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            foreach (var setDic in Setsdictionary)
                            {
                                setDic.Value.Clear();
                            }

                            foreach (var set in ObservableCollectionSets)
                            {
                                Setsdictionary[set.SetType].Add(set);
                            }
                           
                        });
                        break;
                    default:
                        //not support yet                                             
                        break;
                }
            });
            
            var dataSourceSets = new ObservableCollection<DataSourceSet>();
            var itemsourceDic = new Dictionary<string, ICollectionView>();
            foreach (var setDic in Setsdictionary)
            {
                itemsourceDic.Add(setDic.Key, CollectionViewSource.GetDefaultView(setDic.Value));
            }

            // One DataSourceSet wraps the whole dictionary, so the returned view holds a single
            // item.
            dataSourceSets.Add(new DataSourceSet() { Setsdictionary = itemsourceDic });

            return CollectionViewSource.GetDefaultView(dataSourceSets);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
