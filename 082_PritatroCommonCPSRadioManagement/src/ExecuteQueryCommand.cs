/*
 * Runs a data-mining query off the UI thread and fills the editor context with its results.
 * ExecuteCmd checks read access and resets the three result collections and the message. Run then
 * starts ExecuteQuery through the delegate's BeginInvoke, with CallBackMethod as the callback and
 * the context as the async state. ExecuteQuery validates the conditions, posts a processing
 * message and asks the query service for the matching IDs. CallBackMethod ends the call and wraps
 * the IDs in a cache that matches the query type. Changes to the message and processing flag go
 * through the WPF dispatcher, because both methods run on a worker thread.
 */
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using ModelConverter = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Runtime.Remoting.Messaging;
    using System.Windows;

    internal class ExecuteQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "read");
            QueryEditorContext context = paras[0] as QueryEditorContext;

            // Initialize all associated collections.
            context.QueryResultRadios = new ObservableCollection<RadioBase>();
            context.QueryResultConfigurations = new ObservableCollection<Configuration>();
            context.QueryResultSets = new ObservableCollection<Set>();
            context.QueryResultMsg = null;

            // Run returns at once and the results arrive later through CallBackMethod, so the null
            // returned here carries no result.
            Run((QueryEditorContext)context);

            return null;
        }

        /// <summary>
        /// This is the delegate shape used for BeginInvoke and EndInvoke; the out isValid value can
        /// only be read back through EndInvoke.
        /// </summary>
        private delegate List<Guid> QueryDelegate(QueryEditorContext context, out bool isValid);
        private List<Guid> ExecuteQuery(QueryEditorContext context, out bool isValid)
        {
            // isValid starts true and is cleared by each validation or service failure below.
            isValid = true;

            List<Guid> selectedUuids = null;

            string msg = null;

            QueryCondition rootQueryCondition = context.RootQueryCondition;

            // Validate existance of conditon node first.
            if (rootQueryCondition.NodeListForUI != null)
            {
                // An empty list fails with the no-condition message, while a null list skips
                // validation and goes straight to execution.
                if (!rootQueryCondition.NodeListForUI.Any())
                {
                    msg = Resources.RMC_QueryHasNoCondition;
                    isValid = false;
                    // The exception leaves the worker call and resurfaces from EndInvoke in
                    // CallBackMethod.
                    throw new LegacyCommonException(msg);
                }

                // Validate condition nodes one by one, return until get error.
                foreach (QueryCondition c in rootQueryCondition.NodeListForUI)
                {
                    // Validation stops at the first invalid condition, and msg holds that
                    // condition's message.
                    if (!DataMiningUtility.ValidateQuery(c, out msg))
                    {
                        isValid = false;
                        throw new LegacyCommonException(msg);
                    }
                }
            }

            // Execute query if no invalidation found so far.
            if (string.IsNullOrEmpty(msg))
            {
                // Shall be shown before actual query execution, so the message can be reset to empty after execution.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { context.QueryResultMsg = Resources.RMC_DataMining_Processing; 
                                                                                 context.IsProcessing = true; })); 

                // The UI condition tree is converted into the server model that the query service
                // takes.
                var rootQueryNode = DataMiningModelConverter.ToServerModel(rootQueryCondition);

                // Summary of the query to be executed against device database.
                var querySummary = ModelConverter.ToServerModel(context.Query);

                var queryService = SharedServices.ServiceContainer.Instance.QueryService;
                try
                {
                    // This call blocks the worker thread, not the UI, for as long as the query
                    // runs.
                    selectedUuids = queryService.ExecuteQuery(querySummary, rootQueryNode);
                }
                catch (Pritatro.Common.CustomException.CommonException ex)
                {
                    // On a service CommonException, the message is looked up from the error ID and
                    // processing is cleared here; selectedUuids stays null and the callback skips
                    // result handling because isValid is false.
                    isValid = false;
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => { context.QueryResultMsg = ResourcesWrapper.GetResourceValue(ex.ErrorId, null);
                                                                                 context.IsProcessing = false; }));
                }
            }

            return selectedUuids;

        }

        /// <summary>
        /// Handles the completion of the asynchronous query and publishes its results.
        /// </summary>
        /// <param name="ar">The result of the asynchronous query call.</param>
        private void CallBackMethod(IAsyncResult ar)
        {
            bool isValid = true;
            // The AsyncResult from a delegate BeginInvoke carries the original delegate, which is
            // needed to call EndInvoke on it.
            QueryDelegate qDelegate = ((AsyncResult)ar).AsyncDelegate as QueryDelegate;
            List<Guid> generatedRes = null;
            try
            {
                // EndInvoke returns the ID list, copies back the out isValid value and rethrows
                // any exception that ExecuteQuery raised.
                generatedRes = qDelegate.EndInvoke(out isValid, ar);
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                // When EndInvoke throws, isValid keeps its initial true and generatedRes stays
                // null, so the no-data branch below also runs after this notification.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    InteractionFactory.GetInstance().ShowNotificationDialog(ex.Message, Resources.Validator_MessageBox_Caption);
                }));
            }

            if (isValid)
            {
                // The context comes back as the async state object, which Run passed as the last
                // BeginInvoke argument.
                QueryEditorContext context = ar.AsyncState as QueryEditorContext;
                DataMiningQueryType queryType = context.Query.QueryType;
                // A null or empty result only sets the no-data message, leaving the empty
                // collections that ExecuteCmd created.
                if (generatedRes == null || !generatedRes.Any())
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        context.QueryResultMsg = Resources.RMC_DataMining_Completed_NoData;
                        context.IsProcessing = false;
                    }));
                    return;
                }
                else
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        context.QueryResultMsg = Resources.RMC_DataMining_Completed;
                        context.IsProcessing = false;
                    }));

                    // Only one result collection is replaced, chosen by query type, and any other
                    // type leaves all three empty; unlike the message updates, these assignments
                    // run on the worker thread.
                    if (queryType == DataMiningQueryType.Radio)
                    {
                        context.QueryResultRadios = new RadioViewDataMiningCache(generatedRes);
                    }
                    else if (queryType == DataMiningQueryType.Configuration)
                    {
                        context.QueryResultConfigurations = new ConfigurationViewDataMiningCache(generatedRes);
                    }
                    else if (queryType == DataMiningQueryType.Set)
                    {
                        context.QueryResultSets = new SetViewDataMiningCache(generatedRes);
                    }

                }

            }
        }


        /// <summary>
        /// Starts ExecuteQuery on a thread-pool thread through the delegate's BeginInvoke. The
        /// local result only satisfies the out parameter, because the real value is read in
        /// EndInvoke.
        /// </summary>
        private void Run(QueryEditorContext context)
        {
            QueryDelegate qDelegate = new QueryDelegate(ExecuteQuery);
            AsyncCallback callBack = new AsyncCallback(CallBackMethod);
            bool result;
            qDelegate.BeginInvoke(context, out result, callBack, context);
        }

    }

}
