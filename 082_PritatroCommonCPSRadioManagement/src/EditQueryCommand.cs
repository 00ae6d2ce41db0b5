/*
 * Opens the query editor for exactly one selected query. CanExecute accepts only a collection
 * holding a single Query. ExecuteCmd checks write access, loads that query's condition tree by ID,
 * builds a QueryEditorContext for an existing query, and passes it to the interaction layer.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Security.Principal;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class EditQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var queries = (paras[0] as ICollection)?.Cast<Query>().ToList();
            if (queries != null && queries.Count == 1)
                return true;

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");
            ICollection list = paras[0] as ICollection;
            Query query = list.Cast<Query>().ToList()[0];
            QueryCondition queryCondition = ConfigEditorService.GetQueryCondition(query.ID);
            QueryEditorContext context = new QueryEditorContext();
            context.RootQueryCondition = queryCondition;
            context.Query = query;
            // The newly loaded tree starts clean. IsNewQuery set to false makes a later Save in
            // LeaveQueryCommand update this query instead of asking for a new name.
            context.RootQueryCondition.DirtyFlag = false;
            context.IsNewQuery = false;
            // IsOpening marks the query as being edited. DeleteQueryCommand closes the editor for
            // such queries, and LeaveQueryCommand clears the flag when the editor is left.
            context.Query.IsOpening = true;
            InteractionFactory.GetInstance().ShowQueryEditor(context);
            return null;
        }
    }
}
