using System;
using System.Collections.Generic;
using System.Data.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ViewCache
{
    /// <summary>
    /// A collection that downloads its items in the background (ViewCache&lt;T&gt;), seen without
    /// its item type: loading control, change notification and closing.
    /// </summary>
    public interface IViewCache
    {
        LoadingStatus LoadingStatus { get; }

        /// <summary>
        /// The download state, a LoadingState_t value.
        /// </summary>
        int LoadingState { get; }

        void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters) where TV : UIModelBase;

        bool IsTypeMatchViewCache(Type type);

        bool CanStopDownloading();

        void StopDownloading();

        void Close();
    }
}
