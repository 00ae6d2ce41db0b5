/*
 * Builds a new, empty query and opens it for editing. After a write-access check on the
 * data-mining resource, it fills a QueryEditorContext with a query that carries a generated
 * default name and the group passed in paras[0]. The context also gets an empty root condition
 * marked dirty. It then shows the query-type dialog and opens the query editor only if a type was
 * chosen. Whether or not a type was chosen, it runs AddQueryConditionCommand on the context and
 * returns the context to the caller.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using SharedServices;

    internal class AddQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            string defaultQueryName = ServiceContainer.Instance.QueryService.GenerateDefaultQueryName();

            var context = new QueryEditorContext();

            context.Query = new Query();
            context.Query.Name = defaultQueryName;

            // The "as" cast gives null when paras[0] is not a QueryGroup, so the query then has no
            // current group; an empty paras array throws here instead.
            context.Query.CurentGroup = (paras[0] as QueryGroup);

            context.RootQueryCondition = new QueryCondition();
            // Both child collections start empty rather than null, so the later condition commands
            // can add to them directly.
            context.RootQueryCondition.NodeListForUI = new System.Collections.ObjectModel.ObservableCollection<QueryCondition>();
            context.RootQueryCondition.ChildNodeList = new System.Collections.Generic.List<QueryCondition>();

            // to force opening, otherwise we cannot move to other rows so far
            context.Query.IsOpening = true;

            context.IsNewQuery = true;

            context.RootQueryCondition.DirtyFlag = true;

            InteractionFactory.GetInstance().ShowChooseQueryTypeDialog(context);

            if (context.IsQueryTypeChose)
            {
                // If user pressed OK in the ChooseQueryTypeDialog, switch to QueryEditorDialog.
                InteractionFactory.GetInstance().ShowQueryEditor(context);
            }

            // This runs whether or not the user chose a query type in the dialog above.
            new AddQueryConditionCommand().Execute(new object[] { context });

            return context;
        }
    }
}
