/*
 * Opens the dialog for moving queries to another group. CanExecute needs a non-empty query
 * collection in paras[0] and a non-empty group collection in paras[1]. ExecuteCmd checks write
 * access, then builds a MoveQueryContext from the groups loaded by the local service and the
 * queries in paras[0]. It shows the move dialog with that context and returns null.
 */
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using ModelConverter = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter;
    using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;

    public class PrepareMoveQueriesBatchCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Any() on a null cast result throws, so each argument has to be that exact
            // ObservableCollection type.
            if (!(paras[0] as ObservableCollection<Query>).Any())
            {
                return false;
            }

            // Ensure there're query groups to which to move queries.
            if (!(paras[1] as ObservableCollection<QueryGroup>).Any())
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            MoveQueryContext context = new MoveQueryContext()
                                             {
                                                 QueryGroups = this.LocalService.GetQueryGroups(true),
                                                 Queries = paras[0] as ObservableCollection<Query>
                                             };

            InteractionFactory.GetInstance().ShowMoveQueryDialog(context);
            return null;
        }
    }
}
