/*
 * Saves the query being edited through the query service. For a new query it first shows the
 * set-name dialog and saves only if SetQuerynameSuccess comes back true, a flag
 * SaveNewQueryCommand sets. Existing queries are saved straight away. The saved copy replaces the
 * context's query, view caches are told of an add or an update, and the dirty and new flags are
 * cleared.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// SaveQuery Command Class
    /// </summary>
    internal class SaveQueryCommand : CommandBase
    {
        /// <summary>
        /// Server error code that is turned into the query-has-been-deleted message below.
        /// </summary>
        private const int QueryHasBeenDeletedErrorCode = 7540;

        public override bool CanExecute(params object[] paras)
        {
            QueryEditorContext context = paras[0] as QueryEditorContext;

            if (null != context && context.DirtyFlag)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ExecuteCmd
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            LocalService.CheckAccessForResource(ResourceTypes.DataMining, ResourceOperations.write);

            QueryEditorContext editorContext = paras[0] as QueryEditorContext;

            QueryCondition rootQueryCondition = editorContext.RootQueryCondition;
            // Clearing TempQueryName and the errors first stops a previous attempt's name or
            // messages from carrying over.
            editorContext.TempQueryName = null;
            editorContext.CleanErrors();

            if (editorContext.IsNewQuery)
            {
                editorContext.SetQuerynameSuccess = false;

                IQueryService queryCategoryService = ServiceContainer.Instance.QueryService;
                // The name dialog is seeded with the query's current name in TempQueryName, the
                // field SaveNewQueryCommand validates.
                editorContext.TempQueryName = editorContext.Query.Name;

                Interaction.ShowSetQueryNameDialog(editorContext);
            }

            // A new query whose name was not accepted skips the whole save, but the context is
            // still returned.
            if ((editorContext.IsNewQuery && editorContext.SetQuerynameSuccess) || !editorContext.IsNewQuery)
            {
                QuerySummary querySummary = ModelConverter.ToServerModel(editorContext.Query);
                // set new name
                if (editorContext.IsNewQuery && editorContext.SetQuerynameSuccess)
                {
                    querySummary.Name = editorContext.TempQueryName;
                }

                QueryNode queryNode = DataMiningModelConverter.ToServerModel(rootQueryCondition);

                IQueryService queryService = ServiceContainer.Instance.QueryService;

                try
                {
                    var savedQuery = ModelConverter.ToUiModel(queryService.SaveQuery(querySummary, queryNode, editorContext.IsNewQuery));

                    // IsOpening is read from the old query before the replacement and copied onto
                    // the saved one, so the open state survives the swap.
                    bool isOpeningInClosedResultPanel = editorContext.Query.IsOpening;

                    editorContext.Query = savedQuery;
                    editorContext.Query.IsOpening = isOpeningInClosedResultPanel;

                    // IsNewQuery still holds its pre-save value here, so the add-or-update choice
                    // must be made before the flag is cleared below.
                    if (editorContext.IsNewQuery)
                    {
                        ViewCacheNotifier.NotifyViewCacheAddItems(new List<Query>(){savedQuery});
                    }
                    else
                    {
                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<Query>() { savedQuery });
                    }

                    rootQueryCondition.DirtyFlag = false;
                    editorContext.IsNewQuery = false;
                }
                catch (Pritatro.Common.CustomException.CommonException ex)
                {
                    // Error 7540 is rethrown as a LegacyCommonException with the deleted-query
                    // message; any other CommonException is rethrown unchanged, keeping its stack.
                    if (ex.ErrorCode == QueryHasBeenDeletedErrorCode)
                    {
                        string message = Resources.RMC_QueryHasBeenDeleted;
                        throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(message);
                    }
                    else
                        throw;
                }
            }

            return editorContext;
        }
    }
}
