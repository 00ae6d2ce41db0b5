/*
 * Starts copying a query. CanExecute accepts exactly one selected query. ExecuteCmd checks write
 * access, puts that query into a new-query editor context with a generated default name as the
 * temporary name, and shows the dialog for naming the copy.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.SharedServices;

    class PrepareCopyQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // A null or non-collection paras[0] yields a null list, which the test below turns
            // into false.
            var queries = (paras[0] as ICollection)?.Cast<Query>().ToList();
            if (queries != null && queries.Count == 1)
            {
                return true;
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");
            var queries = (paras[0] as ICollection).Cast<Query>().ToList();
            var toCopyQuery = queries[0];

            var qs = ServiceContainer.Instance.QueryService;

            var context = new QueryEditorContext();
            // The context holds a reference to the selected query itself, and the proposed name
            // goes into TempQueryName, so Query.Name is left unchanged here.
            context.Query = toCopyQuery;
            
            context.IsNewQuery = true;

            context.TempQueryName = qs.GenerateDefaultQueryName();

            Interaction.ShowSetCopyQueryNameDialog(context);
            
            return null;
        }
    }
}
