/*
 * Handles the user's choice when leaving the query editor, held in a
 * LeaveQueryEditorConfirmationContext. Save on a new query asks for a name and saves only if
 * naming succeeded. SaveAs validates the temporary name and saves a copy. Save on an existing
 * query updates it, and DonotSave just clears the dirty flag. IsConfirm tells the caller whether
 * leaving was accepted, and every path that does not throw clears the query's IsOpening flag.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class LeaveQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            Query resultQuery = null;
            LeaveQueryEditorConfirmationContext context = paras[0] as LeaveQueryEditorConfirmationContext;
            QueryCondition rootNode =context.QueryEditorContext.RootQueryCondition;

            if (context.Option == LeaveQueryEditorOption.Save && context.QueryEditorContext.IsNewQuery)
            {
                // Errors and the temporary name are reset, and the name is prefilled with the
                // current query name before the naming dialog opens. The dialog reports its
                // outcome through SetQuerynameSuccess.
                context.QueryEditorContext.TempQueryName = null;
                context.QueryEditorContext.CleanErrors();
                IQueryService service = ServiceContainer.Instance.QueryService;
                context.QueryEditorContext.TempQueryName = context.QueryEditorContext.Query.Name;

                Interaction.ShowSetQueryNameDialog(context.QueryEditorContext);

                if (context.QueryEditorContext.SetQuerynameSuccess)
                {
                    resultQuery = AddOrSaveQuery(context, true);
                    context.IsConfirm = true;
                    
                }
                else
                {
                    // If naming did not succeed, nothing is saved and IsConfirm is false.
                    context.IsConfirm = false;
                }
            }
            else if (context.Option == LeaveQueryEditorOption.SaveAs)
            {
                string errorMessage;
                // SaveAs validates TempQueryName here because AddOrSaveQuery uses that name as it
                // is for the copy.
                if (!ServiceContainer.Instance.QueryService.ValidateQueryName(context.QueryEditorContext.TempQueryName, out errorMessage))
                {
                    throw new LegacyCommonException(errorMessage);
                }
                resultQuery = AddOrSaveQuery(context, true);
                context.IsConfirm = true;
            }
            else if (context.Option == LeaveQueryEditorOption.Save && !context.QueryEditorContext.IsNewQuery)
            {
                resultQuery = AddOrSaveQuery(context, false);
                context.IsConfirm = true;
            }
            else if (context.Option == LeaveQueryEditorOption.DonotSave)
            {
                // Discarding only clears the dirty flag. The in-memory tree keeps its edits, and
                // nothing is sent to the server.
                context.QueryEditorContext.RootQueryCondition.DirtyFlag = false;
                context.IsConfirm = true;
            }
            // This runs after every branch, including a cancelled naming dialog and an option that
            // matches no branch.
            context.QueryEditorContext.Query.IsOpening = false;
            return resultQuery;
        }

        /// <summary>
        /// When isNewQuery is true, this saves a copy under TempQueryName with an empty Uuid and
        /// adds it to the view cache. When it is false, it saves the query as it is and updates the
        /// cached entry. Both paths convert the editor's condition tree to a server QueryNode
        /// first.
        /// </summary>
        private Query AddOrSaveQuery(LeaveQueryEditorConfirmationContext context, bool isNewQuery)
        {
            IQueryService service = ServiceContainer.Instance.QueryService;
            QueryNode rootNode = DataMiningModelConverter.ToServerModel(context.QueryEditorContext.RootQueryCondition);
            Query originalQuery = context.QueryEditorContext.Query;
            Query resultQuery;

            try
            {
                if (isNewQuery)
                {
                    var newQuery = ModelConverter.ToServerModel(originalQuery);
                    newQuery.Name = context.QueryEditorContext.TempQueryName;
                    newQuery.Uuid = Guid.Empty;
                    resultQuery = ModelConverter.ToUiModel(service.SaveQuery(newQuery, rootNode, isNewQuery));
                }
                else
                {
                    var query = ModelConverter.ToServerModel(originalQuery);
                    resultQuery = ModelConverter.ToUiModel(service.SaveQuery(query, rootNode, isNewQuery));
                }

                // After any successful save, the context describes a stored, clean query, so a
                // later Save takes the update path.
                context.QueryEditorContext.IsNewQuery = false;
                context.QueryEditorContext.RootQueryCondition.DirtyFlag = false;
                if (isNewQuery)
                {
                    ViewCacheNotifier.NotifyViewCacheAddItems<Query>(new List<Query> { resultQuery });
                }
                else
                {
                    ViewCacheNotifier.NotifyViewCacheUpdateItems<Query>(new List<Query> { resultQuery });
                }
            }
            catch (CommonException e)
            {
                // A CommonException with error code 7540 becomes a LegacyCommonException carrying
                // the RMC_QueryHasBeenDeleted resource text. Any other CommonException is rethrown
                // unchanged.
                if (e.ErrorCode == 7540)
                {
                    throw new LegacyCommonException(Resources.RMC_QueryHasBeenDeleted);
                }
                throw;
            }

            return resultQuery;
        }
    }
}
