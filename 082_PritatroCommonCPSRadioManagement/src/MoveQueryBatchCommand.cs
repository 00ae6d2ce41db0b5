/*
 * Moves a batch of queries into a chosen query group by building a MoveQueryBatchOp from a
 * MoveQueryContext and handing it to ExecuteBatchOp. CanExecute needs a context with a target
 * group. ExecuteCmd checks write access first, then throws ArgumentNullException for no arguments,
 * an argument that is not a context, or an empty query list.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Linq;
using ModelConverter = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.Server.EntityModel;

    internal class MoveQueryBatchCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                return false;
            }

            var context = paras[0] as MoveQueryContext;
            if (context.TargetGroup == null)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            MoveQueryContext context = paras[0] as MoveQueryContext;
            if (context == null)
            {
                throw new ArgumentNullException();
            }

            var queries = context.Queries;
            var targetGroup = context.TargetGroup;

            // An empty list is rejected here, so the batch op always gets at least one query.
            if (!queries.Any())
            {
                throw new ArgumentNullException();
            }

            // op stays null only when TargetGroup is null, which is the case CanExecute rejects.
            MoveQueryBatchOp op = null;
            if (targetGroup != null)
            {
                // target group has not been in DB yet, move to the first group.
                if (!targetGroup.ID.HasValue)
                {
                    // A target without an ID is not stored yet, so the op gets null in place of
                    // the group.
                    op = new MoveQueryBatchOp(queries, null);
                }
                else
                {
                    op = new MoveQueryBatchOp(queries, targetGroup);
                }
            }

            // Execute the move batch op.
            this.ExecuteBatchOp<Query>(op);
            return null;
        }
    }
}
