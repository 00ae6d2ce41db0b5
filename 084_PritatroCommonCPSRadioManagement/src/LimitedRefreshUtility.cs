/*
 * Propagates property-change notifications after a field or set changes, limiting which fields are
 * notified where it can. NotifySetRefresh is the entry point: it notifies the caller field, then
 * walks up from that field to see whether it lies inside a category listed as separate or as
 * embedded. It then refreshes that whole category, only the field's own parent set, or the top
 * set's fields. Lower methods recurse through CollectionField categories so nested sets are
 * notified too. Field filtering comes either from constrainedSetColumns, keyed by category name,
 * or from the caller's RefreshDependList when the caller sits in a top-level set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RefreshProperties = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public static class LimitedRefreshUtility
    {
        /// <summary>
        /// Serialises NotifyBaseFieldsRefresh so one refresh's RefreshingCache activation and
        /// notifications do not interleave with another's.
        /// </summary>
        private static readonly object LockOfNotifying = new object();
        private static Dictionary<string, Dictionary<string,List<string>>> embeddedSetDependencies;
        /// <summary>
        /// Per category name, the only columns notified in each of its sets when that category is
        /// refreshed; categories not listed get all fields notified.
        /// </summary>
        private static Dictionary<string,List<string>> constrainedSetColumns = new Dictionary<string, List<string>>
        {
            { "DMR3Sites",  new List<string>() { "SLIST_SITE_ALIAS", "SLIST_SITEID", "SLIST_FASTSTART" } },
            { "AdjacentSites", new List<string>() { "ADJACENT_SITEALIAS", "ADJACENT_SITEID" } },
            { "SiteAnnouncement", new List<string>() { "SA_SITEID" } }
        };
        /// <summary>
        /// Category names whose change refreshes the whole category; NotifyBaseFieldsRefresh also
        /// skips fields with these names so they are not walked as part of the top set.
        /// </summary>
        private static List<string> separateSetCategories = new List<string> { "DMR3Sites", "AdjacentSites", "SiteAnnouncement" };
        /// <summary>
        /// Category names where only the changed field's parent set is refreshed rather than every
        /// set.
        /// </summary>
        private static List<string> embeddedWithinSetCategories = new List<string> { "AnnouncingSites", "AdjacentsSites" };
        private static List<string> limitedRefreshSets = new List<string>
        {
            "DMR3Systems",
        };
        /// <summary>
        /// True only for names in limitedRefreshSets, which holds only DMR3Systems.
        /// </summary>
        public static bool IsLimitedRefreshAvailable(string name)
        {
            return limitedRefreshSets.Contains(name);
        }
        public static void NotifySetRefresh(this Set set, bool NeedActivateCache = true, RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None, FieldBase callerField = null)
        {
            if (callerField != null)
            {
                callerField.RaisePropertyChanged(refreshPropertiesOperations);
            }

            // A separate category takes precedence over an embedded one; with no caller field both
            // lookups return null and the base refresh runs.
            SetCategory separateCategory = GetSetCategoryIfContainsField(set, callerField, separateSetCategories);
            SetCategory embeddedCategory = GetSetCategoryIfContainsField(set, callerField, embeddedWithinSetCategories);

            if (separateCategory != null)
            {
                RefreshSetCategory(separateCategory);
            }
            else if (embeddedCategory != null)
            {
                RefreshSingleParentSet(callerField, embeddedCategory);
            }
            else
            {
                // Activates the refreshing cache for the duration of the base refresh.
                NotifyBaseFieldsRefresh(set, true, refreshPropertiesOperations, callerField);
            }
        }
        /// <summary>
        /// Notifies the category's parent field, marks the category for reload, notifies every set
        /// in it unless SuppressNotification is true, and finally notifies the category itself; a
        /// null category does nothing.
        /// </summary>
        public static void RefreshSetCategory(SetCategory setCategory)
        {
            if (setCategory != null)
            {
                (setCategory.Parent as FieldBase)?.RaisePropertyChanged(RefreshProperties.RefreshPropertiesOperations.None);
                // set the refresh flag to force the UI reload
                setCategory.Refresh();

                List<string> exceptions;
                // The lookup result is used as the dependent-field filter, not as an exclusion
                // list: for DMR3Sites only the three SLIST columns are notified in each set, while
                // for an unlisted name it stays null and every field is notified.
                constrainedSetColumns.TryGetValue(setCategory.Name, out exceptions);
                if (setCategory.SuppressNotification != true)
                {
                    foreach (var set in setCategory.Sets)
                    {
                        NotifyEmbeddedSetsRefresh(set, RefreshProperties.RefreshPropertiesOperations.None, dependentFieldNames: exceptions);
                    }
                }

                setCategory.RaisePropertyChanged(RefreshProperties.RefreshPropertiesOperations.None);
            }
        }
        /// <summary>
        /// Like RefreshSetCategory but notifies only the set that directly holds the field; if the
        /// field's parent is not a Set, only the category itself is notified. Both arguments must
        /// be non-null or nothing happens.
        /// </summary>
        public static void RefreshSingleParentSet(FieldBase field, SetCategory setCategory)
        {
            if ((field != null) && (setCategory != null))
            {
                // set the refresh flag to force the UI reload
                setCategory.Refresh();

                List<string> exceptions;
                constrainedSetColumns.TryGetValue(setCategory.Name, out exceptions);
                
                var parentSet = field.Parent as Set;
                if (parentSet != null)
                {
                    NotifyEmbeddedSetsRefresh(parentSet, RefreshProperties.RefreshPropertiesOperations.None, dependentFieldNames: exceptions);
                }
                setCategory.RaisePropertyChanged(RefreshProperties.RefreshPropertiesOperations.None);
            }
        }
        /// <summary>
        /// Notifies a set and its fields while holding the lock; when NeedActivateCache is true the
        /// RefreshingCache is activated first and deactivated in the finally block, so even the
        /// early returns for a null set or null Fields leave it deactivated.
        /// </summary>
        public static void NotifyBaseFieldsRefresh(this Set set, bool NeedActivateCache = true, RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None, FieldBase callerField = null)
        {
            lock (LockOfNotifying)
            {
                try
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.Activate();
                    }
                    if (set == null)
                    {
                        return;
                    }

                    set.RaisePropertyChanged(refreshPropertiesOperations);
                    if (set.Fields == null)
                    {
                        return;
                    }
                    // With a caller field in a top-level set, only the caller and the fields in
                    // its RefreshDependList are notified; otherwise the list is null and all
                    // fields are.
                    List<string> dependentFieldNames = callerField != null ? GetDependentFieldNames(callerField) : null;
                    NotifyEmbeddedSetsRefresh(set, refreshPropertiesOperations, dependentFieldNames: dependentFieldNames, exceptions: separateSetCategories);
                }
                finally
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.DeActivate();
                    }
                }
            }
        }
        /// <summary>
        /// Recursive walk: raises the set's own change, then for each field not named in exceptions
        /// raises its change if it passes the dependentFieldNames filter, and descends into any
        /// CollectionField's category whether or not that field was notified.
        /// </summary>
        private static void NotifyEmbeddedSetsRefresh(this Set set, RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None, FieldBase callerField = null, List<string> dependentFieldNames = null, List<string> exceptions = null)
        {
            if (set == null)
            {
                return;
            }
            set.RaisePropertyChanged(refreshPropertiesOperations);
            if (set.Fields == null)
            {
                return;
            }
            foreach (var field in set.Fields)
            {
                // Exceptions apply only at this level; RefreshCollectionField does not pass them
                // on to nested sets.
                if ((exceptions != null) && (exceptions.Contains(field.Name)))
                {
                    continue;
                }

                if (dependentFieldNames != null)
                {
                    if (dependentFieldNames.Contains(field.Name))
                    {
                        field.RaisePropertyChanged(refreshPropertiesOperations);
                    }
                }
                else
                {
                    field.RaisePropertyChanged(refreshPropertiesOperations);
                }

                var collectionField = field as CollectionField;
                if (collectionField != null)
                {
                    RefreshCollectionField(collectionField, refreshPropertiesOperations, callerField, dependentFieldNames);
                }
            }
        }
        /// <summary>
        /// Marks the nested category for reload and recurses into each of its sets with the same
        /// filter unless SuppressNotification is true; the category itself is notified in either
        /// case.
        /// </summary>
        private static void RefreshCollectionField(CollectionField collectionField, RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations, FieldBase callerField = null, List<string> dependentFieldNames = null)
        {
            var setCategory = collectionField.SetCategory;
            if (setCategory != null)
            {
                setCategory.Refresh();
                if (setCategory.SuppressNotification != true)
                {
                    foreach (var embeddedSet in setCategory.Sets)
                    {
                        NotifyEmbeddedSetsRefresh(embeddedSet, refreshPropertiesOperations, callerField, dependentFieldNames);
                    }
                }
                setCategory.RaisePropertyChanged(refreshPropertiesOperations);
            }
        }
        /// <summary>
        /// Walks up the tree from the field, stepping over Sets; at each SetCategory ancestor its
        /// name is compared with categories, and the walk returns null on reaching the category
        /// named after topSet's SetType. Example: a field in a set under AdjacentSites, searched
        /// with separateSetCategories, returns that AdjacentSites category on the first step.
        /// </summary>
        private static SetCategory GetSetCategoryIfContainsField(Set topSet, FieldBase field, List<string> categories)
        {
            if (field == null)
            {
                return null;
            }
            var parentNode = field as ITreeNode;
            while(true)
            {
                // A parent that is neither a Set nor a SetCategory leaves the name empty, so the
                // walk moves up past it.
                var setCategoryName = string.Empty;
                var setCategoryParent = parentNode.Parent as SetCategory;
                if (setCategoryParent != null)
                {
                    setCategoryName = setCategoryParent.Name;
                }
                else if (parentNode.Parent as Set != null)
                {
                    parentNode = parentNode.Parent;
                    continue;
                }
                if (categories.Contains(setCategoryName))
                {
                    return parentNode.Parent as SetCategory;
                }
                else if (topSet.SetType == setCategoryName)
                {
                    return null;
                }
                else
                {
                    parentNode = parentNode.Parent;
                }
            }
        }
        /// <summary>
        /// Returns null unless the field's parent is a top-level set. Example: a RefreshDependList
        /// of A, B, A gives A, B plus the field's own name.
        /// </summary>
        private static List<string> GetDependentFieldNames(FieldBase field)
        {
            List<string> dependentFieldNames = null;
            if (ConfigEditorUtility.IsTopLevel(field.Parent as Set) && (field != null))
            {
                dependentFieldNames = field.Node.RefreshDependList.Distinct().ToList();
                dependentFieldNames.Add(field.Name);
            }

            return dependentFieldNames;
        }
    }
}
