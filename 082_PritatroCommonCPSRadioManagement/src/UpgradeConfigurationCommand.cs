/*
 * Upgrades the configuration database to the current data model on a BackgroundWorker. It returns
 * the DBUpgradeContext at once so callers can watch its Rate, DBUpgradeStatus and DBUpgradeError.
 * The worker runs these steps in order: it loads upgrade info, runs the initial process, which
 * sets ImpactSetCount, and runs the special handler. It then initializes nodes up to 40 percent,
 * runs resolvers per version up to 50 percent and finalizes up to 99 percent. Finally it records
 * the current data model version and sets Rate to 100 with Success. Each phase gets its own
 * ProgressHandlerForDbUpgrade that maps item counts into its slice of the rate. In hosted
 * deployments, a keep-alive timer reports progress every 90 seconds while the worker runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class UpgradeConfigurationCommand : CommandBase
    {
        /// <summary>
        /// The timer is created disabled, with infinite due time and period.
        /// StartSetMigrationKeepAliveTimer enables it and StopSetMigrationKeepAliveTimer disables
        /// it. Its callback is static, so it reads no instance state.
        /// </summary>
        private readonly Timer _setMigrationKeepAliveTimer =
            new Timer(SetMigrationTimerCallback, null, Timeout.Infinite, Timeout.Infinite);

        /// <summary>
        /// This is the batch size used when fetching nodes. It is twice the processor count for the
        /// node-initialization phase and is lowered to the processor count before the resolver and
        /// finalization phases; for example, 8 cores give batches of 16, then 8.
        /// </summary>
        private int _setsProcessedInParallel = 2 * Environment.ProcessorCount;
        /// <summary>
        /// This flag is set only when the keep-alive start check finds the context too old. It then
        /// makes the stop step skip its final progress report.
        /// </summary>
        private bool _skipUpdateTimeReset;
        private const string SetMigrationFailedErrorMessage = "Set migration failed";

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        /// <summary>
        /// A missing parameter array and a first parameter that is not a DBUpgradeContext both
        /// raise ArgumentNullException with the same parameter name.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException(nameof(paras));
            }

            object parameter = paras[0];
            DBUpgradeContext context = parameter as DBUpgradeContext;
            if (context == null)
            {
                throw new ArgumentNullException(nameof(paras));
            }

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                try
                {
                    if (RuntimeInfo.IsHostedDeployment)
                    {
                        // The timer is started inside the try block, so the timeout exception
                        // thrown for a stale context ends as a Failure status instead of escaping
                        // the worker.
                        StartSetMigrationKeepAliveTimer(context.CreationTime);
                    }

                    DBUpgradeInfo upgradeinfo = RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance()
                        .GetDBUpgradeInfo(context.DBUpgradeVersionInfo.pac,
                            context.DBUpgradeVersionInfo.CurrentDataModelVersion);
                    // ImpactSetCount must be set before any ProgressHandlerForDbUpgrade is built,
                    // because every handler divides its handled count by this value.
                    context.ImpactSetCount = ServiceContainer.Instance.DbUpgradeService.InitialDBUpradeProcess(upgradeinfo);
                    PACSpeicalHandler(context);
                    // Rate starts at 1, so the first handler runs from 1 to 40 and each later
                    // handler starts where the previous Complete left the rate.
                    context.Rate = 1;
                    InitDBNodeToLatestStruct(new ProgressHandlerForDbUpgrade(context, 40));
                    _setsProcessedInParallel = Environment.ProcessorCount;
                    RunDBUpgradeResolver(new ProgressHandlerForDbUpgrade(context, 50), upgradeinfo);
                    FinalizDBUpgrade(new ProgressHandlerForDbUpgrade(context, 99));
                    ServiceContainer.Instance.DbUpgradeService.SetCurrentDataModelVersion(
                        CommonUtility.DataModelVersionUtility
                            .CurrentDataModelVersion);
                    // Rate reaches 100 inside the try block only on full success. The finally
                    // block relies on this to detect any run that stopped early.
                    context.Rate = 100;
                    context.DBUpgradeStatus = DBUpgradeStatus.Success;
                }
                catch (CommonException commonError)
                {                    
                    context.DBUpgradeStatus = DBUpgradeStatus.Failure;
                    context.DBUpgradeError =
                        ResourcesWrapper.GetResourceValue(commonError.ErrorId);
                    LogManager.GetLogger("RMC_Logger").Error(commonError, SetMigrationFailedErrorMessage);
                }
                catch (Exception error)
                {
                    context.DBUpgradeStatus = DBUpgradeStatus.Failure;
                    context.DBUpgradeError =
                        ResourceHelper.GetCommonErrorMessageByID(
                            CommonErrorCode.DatabaseUpgradeFailed.ToString());
                    LogManager.GetLogger("RMC_Logger").Error(error, SetMigrationFailedErrorMessage);
                }
                finally
                {
                    // After either catch block, Rate is still below 100. It is raised to 100 here
                    // so watchers see that the run has ended, and the status stays Failure.
                    if (context.Rate < 100)
                    {
                        context.Rate = 100;
                        context.DBUpgradeStatus = DBUpgradeStatus.Failure;
                    }

                    if (RuntimeInfo.IsHostedDeployment)
                    {
                        StopSetMigrationKeepAliveTimer();
                    }
                }
            };

            // The completed handler returns early, without disposing the worker, when the event
            // arguments are null. Otherwise it maps any leftover error onto the context and then
            // disposes the worker.
            bw.RunWorkerCompleted += (sender, RunWorkerCompletedEventArgs) =>
            {
                if (RunWorkerCompletedEventArgs == null)
                {
                    return;
                }

                HandleSaveRunWorkerArgs(RunWorkerCompletedEventArgs, context);
                bw.Dispose();
            };

            bw.RunWorkerAsync();

            // The context is returned before the worker finishes. Its Rate and status change later
            // on the worker thread.
            return context;
        }

        /// <summary>
        /// Fetches node batches until the service returns an empty list, initializes each batch in
        /// parallel and advances progress by the batch size. The loop ends only when processed
        /// nodes stop being returned by GetNextInitDNodes.
        /// </summary>
        private void InitDBNodeToLatestStruct(ProgressHandlerForDbUpgrade progressHandler)
        {
            var initDbNodeList = ServiceContainer.Instance.DbUpgradeService.GetNextInitDNodes(_setsProcessedInParallel);
            while (initDbNodeList.Any())
            {
                InitializeDbNode(progressHandler, initDbNodeList);
                progressHandler.RaiseRate(initDbNodeList.Count);
                initDbNodeList =
                    ServiceContainer.Instance.DbUpgradeService.GetNextInitDNodes(_setsProcessedInParallel);
            }

            progressHandler.Complete();
        }

        /// <summary>
        /// Null entries in the batch are skipped. A node is saved only when
        /// InitDBNodeToLatestStruct returns a new structure for it.
        /// </summary>
        private static void InitializeDbNode(ProgressHandlerForDbUpgrade progressHandler, System.Collections.Generic.IList<DBNode> initDbNoteList)
        {
            //Make sure the error of any yeild return method inside the lamda expression can be catched
            try
            {
                Parallel.ForEach(
                    initDbNoteList,
                    node =>
                    {
                        if (node == null)
                        {
                            return;
                        }

                        var newNode =
                            RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance()
                                .InitDBNodeToLatestStruct(progressHandler.Context.DBUpgradeVersionInfo.pac, node);
                        if (newNode != null)
                        {
                            ServiceContainer.Instance.DbUpgradeService.SaveDBNodeInitStructure(newNode);
                        }
                    });
            }
            catch (AggregateException e)
            {
                // Only the first inner exception of the aggregate is rethrown, and a
                // CommonException keeps its type. The bare throw runs only when there is no inner
                // exception.
                if (e.InnerException is CommonException)
                {
                    throw e.InnerException as CommonException;
                }

                if (e.InnerException != null)
                {
                    throw e.InnerException;
                }

                #region Suppress review error
                //Review Reason: If the inner exception is not CommonException and Inner Error is not a null
                //               reference, the outer AggregateException is just a normal exception carrying no 
                //               extra useful infomation
                throw;
                #endregion
            }
        }

        /// <summary>
        /// For each data model version, every resolver request is drained one set at a time until
        /// GetNextResolvingDBNodes returns null. Each resolved set is saved when non-null and adds
        /// 1 to progress. When Versions is null, the phase jumps straight to Complete.
        /// </summary>
        private void RunDBUpgradeResolver(ProgressHandlerForDbUpgrade progressHandler, DBUpgradeInfo upgradeinfo)
        {
            if (upgradeinfo.Versions != null)
            {
                foreach (DataModelVersionInfo versionInfo in upgradeinfo.Versions)
                {
                    System.Collections.Generic.IList<DBUpgradeResolverSetRequest> requests =
                        RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance()
                            .GetDBUpgradeResolverSetRequests(progressHandler.Context.DBUpgradeVersionInfo.pac,
                                versionInfo);
                    if (requests != null)
                    {
                        foreach (DBUpgradeResolverSetRequest request in requests)
                        {
                            DBUpgradeSet dbSet =
                                ServiceContainer.Instance.DbUpgradeService.GetNextResolvingDBNodes(request);
                            while (dbSet != null)
                            {
                                DBResolverSaveData result = RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance()
                                    .ResolveDBSet(progressHandler.Context.DBUpgradeVersionInfo.pac, dbSet);
                                if (result != null)
                                {
                                    ServiceContainer.Instance.DbUpgradeService.SaveDBResolverResult(result);
                                }

                                progressHandler.RaiseRate(1);
                                dbSet = ServiceContainer.Instance.DbUpgradeService.GetNextResolvingDBNodes(request);
                            }
                        }
                    }
                }
            }

            progressHandler.Complete();
        }

        /// <summary>
        /// For each top set name, node batches are finalized in parallel and each result is saved
        /// through ServerAccessor. An AggregateException with no inner exception is swallowed here,
        /// and the loop goes on to the next batch.
        /// </summary>
        private void FinalizDBUpgrade(ProgressHandlerForDbUpgrade progressHandler)
        {
            DBUpgradeFinalizeInfo finalizeInfo = RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance()
                .GetDBUpgradeFinalizeInfo(progressHandler.Context.DBUpgradeVersionInfo.pac,
                    progressHandler.Context.DBUpgradeVersionInfo.CurrentDataModelVersion);
            if (finalizeInfo?.TopSets != null)
            {
                foreach (string setname in finalizeInfo.TopSets)
                {
                    var nodes =
                        ServiceContainer.Instance.DbUpgradeService.GetNextDBUpgradeFinalizingSets(setname,
                            _setsProcessedInParallel);
                    while (nodes != null && nodes.Any())
                    {
                        try
                        {
                            Parallel.ForEach(
                                nodes,
                                dbNode =>
                                {
                                    var dataToSave =
                                        RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance()
                                            .FinalizeDBUpgrade(
                                                progressHandler.Context.DBUpgradeVersionInfo.pac,
                                                dbNode);
                                    ServerAccessor.GetInstance(true, false).SaveUpgradeFinalizeSet(dataToSave);
                                });
                        }
                        catch (AggregateException e)
                        {
                            if (e.InnerException is CommonException)
                            {
                                throw e.InnerException as CommonException;
                            }

                            if (e.InnerException != null)
                            {
                                throw e.InnerException;
                            }
                        }

                        progressHandler.RaiseRate(nodes.Count);
                        nodes = ServiceContainer.Instance.DbUpgradeService.GetNextDBUpgradeFinalizingSets(setname,
                            _setsProcessedInParallel);
                    }
                }
            }

            progressHandler.Complete();
        }

        /// <summary>
        /// Acts only when the worker reported an error and a WPF Application exists. A duplicate
        /// configuration name in a different group gets its own message; other CommonExceptions use
        /// their ErrorId resource, and any other error gets the generic message.
        /// </summary>
        private void HandleSaveRunWorkerArgs(RunWorkerCompletedEventArgs e, Pritatro.CommonCPS.RadioManagement.UIModels.DBUpgradeContext context)
        {
            if (e.Error != null && Application.Current != null)
            {
                context.DBUpgradeStatus = DBUpgradeStatus.Failure;
                if (e.Error is CommonException error)
                {                    
                    if (error.ErrorCode == (int)CommonErrorCode.DuplicateConfigNameDifferentGroup)
                    {
                        context.DBUpgradeError = Resources.SERVER_CONFIGURATION_NAME_DUPLICATE;
                    }
                    else
                    {
                        context.DBUpgradeError = ResourcesWrapper.GetResourceValue(error.ErrorId);
                    }
                }
                else
                {
                    context.DBUpgradeError = Resources.GenericError;
                }
            }
        }

        /// <summary>
        /// Every exception from the special handler is logged and swallowed, so a failure here does
        /// not stop the remaining upgrade phases.
        /// </summary>
        private void PACSpeicalHandler(Pritatro.CommonCPS.RadioManagement.UIModels.DBUpgradeContext context)
        {
            try
            {
                var parameterRequests = ServiceContainer.Instance.DbUpgradeService.GetUpgradeHandlerParameterRequest(context.DBUpgradeVersionInfo.pac, context.DBUpgradeVersionInfo.CurrentDataModelVersion);
                var parameterList = GenerateParametesByRequest(parameterRequests);
                ServiceContainer.Instance.DbUpgradeService.RunDBUpgradeHandler(context.DBUpgradeVersionInfo.pac, context.DBUpgradeVersionInfo.CurrentDataModelVersion, parameterList);
            }
            catch (Exception e)
            {
                LogManager.GetLogger("RMC_Logger").Error(e, "DBUpgrade Failed, failed to run Special handler.");
            }
        }

        /// <summary>
        /// Only the "UpgradeTC" and "UpgradeMNIS" requests add entries, and any other request is
        /// ignored. A repeated request makes Dictionary.Add throw, which PACSpeicalHandler then
        /// logs.
        /// </summary>
        private Dictionary<string, object> GenerateParametesByRequest(IList<string> parameterRequests)
        {
            var parameterList = new Dictionary<string, object>();
            foreach (var parameterRequest in parameterRequests)
            {
                switch (parameterRequest)
                {
                    case "UpgradeTC":
                        parameterList.Add(parameterRequest, GetLatestCPVersion(ProductFamily.Tc2000));
                        break;
                    case "UpgradeMNIS":
                        parameterList.Add(parameterRequest, GetLatestCPVersion(ProductFamily.MNIS));
                        break;
                }
            }

            return parameterList;
        }

        /// <summary>
        /// The last entry of the available-versions list is taken as the latest version. When that
        /// string contains "R" anywhere, its first character is removed; for example, "R2.5"
        /// becomes "2.5". An empty list throws, and PACSpeicalHandler catches that exception.
        /// </summary>
        private string GetLatestCPVersion(ProductFamily family)
        {
            var versions = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableVersions(family);            
            var latestVersion = versions[versions.Count - 1];
            if (latestVersion.Contains("R"))
            {
                latestVersion = latestVersion.Substring(1);
            }
            return latestVersion;
        }

        /// <summary>
        /// A context created more than 300 seconds ago raises SetMigrationTimeout and suppresses
        /// the final report; for example, one created 360 seconds ago fails here. Otherwise the
        /// timer fires at once and then every 90 seconds.
        /// </summary>
        private void StartSetMigrationKeepAliveTimer(DateTime initialUpdateTime)
        {
            if (DateTime.UtcNow - initialUpdateTime > TimeSpan.FromSeconds(300))
            {
                _skipUpdateTimeReset = true;
                throw new LegacyCommonException(CommonErrorCode.SetMigrationTimeout, "Set migration inactivity timeout reached");
            }

            _setMigrationKeepAliveTimer.Change(TimeSpan.Zero, TimeSpan.FromSeconds(90));
        }

        /// <summary>
        /// The timer is disabled before the final report is sent. The final report passes true,
        /// while the periodic callback passes false.
        /// </summary>
        private void StopSetMigrationKeepAliveTimer()
        {
            _setMigrationKeepAliveTimer.Change(Timeout.Infinite, Timeout.Infinite);
            if (!_skipUpdateTimeReset)
            {
                ServiceContainer.Instance.DbUpgradeService.ReportSetMigrationInProgress(true);
            }
        }

        /// <summary>
        /// Report failures are logged instead of rethrown, because an unhandled exception on a
        /// thread-pool timer callback would end the process.
        /// </summary>
        private static void SetMigrationTimerCallback(object state)
        {
            try
            {
                ServiceContainer.Instance.DbUpgradeService.ReportSetMigrationInProgress(false);
            }
            catch (Exception e)
            {
                LogManager.GetLogger("RMC_Logger").Error(e, "Set migration in progress report failed.");
            }
        }

        /// <summary>
        /// Maps a phase's handled item count linearly from the context's Rate at construction up to
        /// the phase's maximum rate.
        /// </summary>
        private class ProgressHandlerForDbUpgrade
        {
            private readonly double _originalRate;

            private readonly double _maxRate;

            private readonly double _maxIncrementOfRate;

            private readonly int _totalItemCount;

            private int _totalhandledItemCount;

            public ProgressHandlerForDbUpgrade(DBUpgradeContext context, int maxRate)
            {
                Context = context;
                this._originalRate = context.Rate;
                // When the context is already past maxRate, the maximum stays at the current rate,
                // the increment is zero and the rate does not move.
                this._maxRate = Math.Max(maxRate, this._originalRate);
                this._maxIncrementOfRate = this._maxRate - this._originalRate;
                // ImpactSetCount is floored at 1, so a count of zero cannot cause division by
                // zero.
                this._totalItemCount = Math.Max(context.ImpactSetCount, 1);
            }

            public DBUpgradeContext Context { get; }

            public void RaiseRate(int handledItemCount)
            {
                this._totalhandledItemCount += handledItemCount;
                // For example, with an original rate of 40, a maximum of 50, 200 impacted sets and
                // 100 handled, the rate becomes 40 + 10 * 100 / 200 = 45. The value is capped at
                // the maximum and truncated to an int.
                Context.Rate = (int)Math.Min(
                    this._maxRate,
                    this._originalRate + this._maxIncrementOfRate * this._totalhandledItemCount / this._totalItemCount);
            }

            public void Complete()
            {
                // Complete sets the phase maximum whatever count has been handled, so the next
                // phase starts from this value.
                Context.Rate = this._maxRate;
            }
        }
    }
}
