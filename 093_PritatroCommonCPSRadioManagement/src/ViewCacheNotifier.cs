/*
 * Pushes data changes to the view caches the UI is currently showing. It does this through one
 * shared instance. Each notify method first collects the caches reachable from the active and
 * cached data contexts, then calls ItemChanged on every one with an insert, update or delete
 * action. License notifications are built from a CFS update result and scoped to the radio's
 * group. Updated features that are finished or hidden are moved into the removed list first, so
 * they reach the caches as deletions.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Collections.Generic;
    using Pritatro.CommonCPS.RadioManagement.ViewCache;
    using System.ComponentModel;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Linq;
    using System.Data.Linq;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using EntityModel.GenericModel;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// This class plans to notify the current activated cache list when certain data changes happen.
    /// </summary>
    public class ViewCacheNotifier : IViewCacheNotifier
    {
        /// <summary>
        /// The private constructor and the static initializer keep Instance as the only object of
        /// this type.
        /// </summary>
        private ViewCacheNotifier() { }

        static ViewCacheNotifier()
        {
            Instance = new ViewCacheNotifier();
        }

        public static ViewCacheNotifier Instance { get; }

        /// <summary>
        /// When Create or Copy a new data, notify the current activated cache list
        /// </summary>
        /// <typeparam name="T">The type of UIModels</typeparam>
        /// <param name="items">The related UIModels</param>
        public void NotifyViewCacheAddItems<T>(IList<T> items) where T : UIModelBase
        {
            // The list is rebuilt on every call, so a cache that becomes active later is picked up
            // without any registration.
            var viewCacheList = GetActiveViewCacheList();
            if (viewCacheList != null)
            {
                foreach (var item in viewCacheList)
                {
                    item.ItemChanged<T>(ChangeAction.Insert, items.ToList());
                }
            }
        }


        /// <summary>
        /// Returns false for a null type or when no active cache accepts it. Otherwise it returns
        /// true as soon as one non-null cache reports a match.
        /// </summary>
        public bool CheckViewCacheListsTypeMatch(Type type)
        {
            var viewCacheList = GetActiveViewCacheList();
            if (viewCacheList == null || type == null)
            {
                return false;
            }
            return viewCacheList.Any(viewCache => viewCache != null && viewCache.IsTypeMatchViewCache(type));
        }

        /// <summary>
        /// When Edit or Undo a data, notify the current activated cache list
        /// </summary>
        /// <typeparam name="T">The type of UIModels</typeparam>
        /// <param name="items">The related UIModels</param>
        public void NotifyViewCacheUpdateItems<T>(IList<T> items) where T : UIModelBase
        {
            var viewCacheList = GetActiveViewCacheList();
            if (viewCacheList != null)
            {
                foreach (var item in viewCacheList)
                {
                    item.ItemChanged<T>(ChangeAction.Update, items.ToList());
                }
            }
        }


        /// <summary>
        /// some action might cause UIModel replaced totally, we need a method to replace it in cache.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        public void NotifyViewCacheReplaceItems<T>(Dictionary<Guid, T> items) where T : UIModelBase
        {
            var viewCacheList = GetActiveViewCacheList();
            if (viewCacheList != null)
            {
                foreach (var item in viewCacheList)
                {
                    // Dictionary keeps Values and Keys in the same order, so the n-th model lines
                    // up with the n-th ID. For example, {A→m1, B→m2} sends [m1, m2] with [A, B].
                    item.ItemChanged<T>(ChangeAction.Update, items.Values.ToList(), items.Keys.ToList());
                }
            }
        }

        /// <summary>
        /// When Delete a data, notify the current activated cache list
        /// </summary>
        /// <typeparam name="T">The type of UIModels</typeparam>
        /// <param name="idList">The Related Ids of UIModels</param>
        public void NotifyViewCacheDeleteItems<T>(IList<Guid> idList) where T : UIModelBase
        {
            var viewCacheList = GetActiveViewCacheList();
            if (viewCacheList != null)
            {
                foreach (var item in viewCacheList)
                {
                    // No models are passed for deletion; the caches receive only the IDs to drop.
                    item.ItemChanged<T>(ChangeAction.Delete, null, idList.ToList());
                }
            }
        }

        /// <summary>
        /// sp CFSNotify
        /// </summary>
        /// <param name="cfsUpdatedResult">CFSUpdateResult</param>
        /// <param name="isNeedRefreshRadio">need to refresh radio or not.</param>
        public void CFSNotifyViewCacheLicenseChanged(CFSUpdateResult cfsUpdatedResult, bool isNeedRefreshRadio = false)
        {
            // A null result means there is nothing to notify, including no radio refresh.
            if (cfsUpdatedResult == null)
            {
                return;
            }

            // Only non-null licenses are sent to the caches; failed conversions are dropped. The
            // group UUID limits the change to that radio's group.
            if (cfsUpdatedResult.RadioFeatureObjs.CreatedList != null && cfsUpdatedResult.RadioFeatureObjs.CreatedList.Any())
            {
                var licenses =
                    cfsUpdatedResult.RadioFeatureObjs.CreatedList.Select(
                         (lic) =>
                         {
                             return ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicense(lic);
                         })
                         .Where(lic => lic != null).ToList();

                var viewCacheList = GetActiveViewCacheList();
                if (viewCacheList != null)
                {
                    foreach (var item in viewCacheList)
                    {
                        item.ItemChanged(ChangeAction.Insert, licenses, null, cfsUpdatedResult.RadioSummary.GroupUuid);
                    }
                }
            }

            if (cfsUpdatedResult.RadioFeatureObjs.UpdatedList != null && cfsUpdatedResult.RadioFeatureObjs.UpdatedList.Any())
            {
                //We need to separate the updated list into two, if Status = DONE, we need move it to the removed list.
                var updatedLicenses = new List<RadioFeatureSummary>();
                var doneLicenses = new List<RadioFeatureSummary>();
                // Example: with three updated features where one is DONE and one is not visible,
                // one stays in UpdatedList and two are appended to RemovedList.
                foreach (var radioFeature in cfsUpdatedResult.RadioFeatureObjs.UpdatedList)
                {
                    if (radioFeature.FeatureStatus == (int)RadioFeatureStatus.DONE || radioFeature.IsVisible == false)
                        doneLicenses.Add(radioFeature);
                    else
                        updatedLicenses.Add(radioFeature);
                }

                // Overwrites the caller's lists in place, so after this method cfsUpdatedResult
                // reflects the split.
                cfsUpdatedResult.RadioFeatureObjs.UpdatedList = updatedLicenses;
                if (cfsUpdatedResult.RadioFeatureObjs.RemovedList == null)
                {
                    cfsUpdatedResult.RadioFeatureObjs.RemovedList = new List<RadioFeatureSummary>();
                }
                // This step must run before the removed block below, which is what turns the DONE
                // or hidden features into Delete notifications.
                cfsUpdatedResult.RadioFeatureObjs.RemovedList.AddRange(doneLicenses);

                // The update notification is skipped if every updated feature was moved to the
                // removed list.
                if (cfsUpdatedResult.RadioFeatureObjs.UpdatedList.Any())
                {
                    var licenses =
                        cfsUpdatedResult.RadioFeatureObjs.UpdatedList.Select(
                             (lic) =>
                             {
                                 return ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicense(lic);
                             })
                            .Where(lic => lic != null).ToList();

                    var viewCacheList = GetActiveViewCacheList();
                    if (viewCacheList != null)
                    {
                        foreach (var item in viewCacheList)
                        {
                            item.ItemChanged(ChangeAction.Update, licenses, null, cfsUpdatedResult.RadioSummary.GroupUuid);
                        }
                    }
                }
            }

            if (cfsUpdatedResult.RadioFeatureObjs.RemovedList != null && cfsUpdatedResult.RadioFeatureObjs.RemovedList.Any())
            {
                var licenses =
                    cfsUpdatedResult.RadioFeatureObjs.RemovedList.Select(
                         (lic) =>
                         {
                             return ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicense(lic);
                         })
                        .Where(lic => lic != null).ToList();

                var viewCacheList = GetActiveViewCacheList();
                if (viewCacheList != null)
                {
                    foreach (var item in viewCacheList)
                    {
                        // Deletion sends both the converted licenses and their IDs. Each ID is
                        // cast to Guid.
                        item.ItemChanged(ChangeAction.Delete, licenses
                            , licenses.Select(lc => (Guid)lc.ID).ToList(), cfsUpdatedResult.RadioSummary.GroupUuid);
                    }
                }
            }

            if (isNeedRefreshRadio)
            {
                // Sent through the generic update path as a single radio model built from the
                // result's radio summary.
                NotifyViewCacheUpdateItems(new List<RadioBase>() { ModelConverter.ToUiModel(cfsUpdatedResult.RadioSummary, true) });
            }
        }

        /// <summary>
        /// Never returns null. The result holds zero, one or two caches: at most one from the
        /// active context and at most one from the cached context.
        /// </summary>
        private static IList<IViewCache> GetActiveViewCacheList()
        {
            IList<IViewCache> result = new List<IViewCache>();
            // The active context is tried as a collection view first. Only when it is not one is
            // it tried as a SetCategory, whose Sets may be a cache.
            var radioCollection = RuntimeInfo.ActiveDataContext as ICollectionView;
            if (radioCollection != null)
            {
                if (radioCollection.SourceCollection is IViewCache)
                {
                    result.Add(radioCollection.SourceCollection as IViewCache);
                }
            }
            else
            {
                var setCategory = RuntimeInfo.ActiveDataContext as SetCategory;
                if (setCategory != null)
                {
                    if (setCategory.Sets is IViewCache)
                    {
                        result.Add(setCategory.Sets as IViewCache);
                    }
                }
            }

            // The cached context is checked regardless of what the active context held.
            var cachedRadioCollection = RuntimeInfo.CachedDataContext as ICollectionView;
            if (cachedRadioCollection != null)
            {
                var viewCache = cachedRadioCollection.SourceCollection as IViewCache;
                if (viewCache != null)
                    result.Add(viewCache);
            }
            return result;
        }
    }
}
