/*
 * Stops background loading of the view cache behind the active data context's collection view.
 * CanExecute is true only when that source is an IViewCache that reports it can stop. An optional
 * single bool argument makes ExecuteCmd block until loading has settled. A data context that is
 * not a collection view makes ExecuteCmd throw with the context's type name.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.ViewCache;

    internal class StopLoadingCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            bool waitForDone = false;
            // Waiting is enabled only by exactly one bool argument; any other argument shape means
            // stop without waiting.
            if (paras.Length == 1 && paras[0] is bool)
            {
                waitForDone = (bool)paras[0];
            }
            ICollectionView cv = RuntimeInfo.ActiveDataContext as ICollectionView;
            if (cv != null)
            {
                IViewCache viewSource = cv.SourceCollection as IViewCache;
                // Relies on CanExecute having confirmed that the source collection is an
                // IViewCache.
                viewSource.StopDownloading();
                if (waitForDone)
                {
                    // Polls every 100 ms on the calling thread until the state is Stopped, Loaded
                    // or NotLoaded; a stop that takes 350 ms returns after about four polls, and
                    // the loop does not end while the state is any other value.
                    while (viewSource.LoadingState != ViewSourceLoadingState.Stopped && viewSource.LoadingState != ViewSourceLoadingState.Loaded && viewSource.LoadingState != ViewSourceLoadingState.NotLoaded)
                    {
                        Thread.Sleep(100);
                    }
                }
                return null;
            }

            throw new LegacyCommonException(CommonErrorCode.Err_CommonError,
                FormattableString.Invariant($"Not support stop loading for collection type: {RuntimeInfo.ActiveDataContext.GetType().FullName}"));
        }

        public override bool CanExecute(params object[] paras)
        {
            ICollectionView cv = RuntimeInfo.ActiveDataContext as ICollectionView;
            if (cv != null)
            {
                IViewCache viewSource = cv.SourceCollection as IViewCache;
                if (viewSource == null)
                {
                    return false;
                }

                return viewSource.CanStopDownloading();
            }
            return false;
        }
    }
}
