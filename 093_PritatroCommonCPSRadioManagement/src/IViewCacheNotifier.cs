namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using global::EntityModel.GenericModel;

    /// <summary>
    /// Tells the open view caches that items were added, changed, replaced or deleted, or that a
    /// radio's licenses changed.
    /// </summary>
    public interface IViewCacheNotifier
    {
        void NotifyViewCacheAddItems<T>(IList<T> items) where T : UIModelBase;

        bool CheckViewCacheListsTypeMatch(Type type);

        void NotifyViewCacheUpdateItems<T>(IList<T> items) where T : UIModelBase;

        void NotifyViewCacheReplaceItems<T>(Dictionary<Guid, T> items) where T : UIModelBase;

        void NotifyViewCacheDeleteItems<T>(IList<Guid> idList) where T : UIModelBase;

        void CFSNotifyViewCacheLicenseChanged(CFSUpdateResult cfsUpdatedResult, bool isNeedRefreshRadio = false);
    }
}
