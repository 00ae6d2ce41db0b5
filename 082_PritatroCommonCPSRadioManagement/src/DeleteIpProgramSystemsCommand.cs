/*
 * Enables deletion of a non-empty list of IP program systems when the local service allows it. On
 * execution it asks the user to confirm the count, then runs a batch delete. It returns true if
 * the batch ran and false if the user declined.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.LocalService;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class DeleteIpProgramSystemsCommand : CommandBase
    {
        
        public override bool CanExecute(params object[] paras)
        {
            IList deleteEntities = paras[0] as IList;
            if (deleteEntities == null || deleteEntities.Count == 0)
            {
                return false;
            }
            // Every element must be an IPProgramSystem; Cast throws for any other element type.
            return this.LocalService.CanDeleteIPProgramSystems(deleteEntities.Cast<IPProgramSystem>().ToList());
        }
        
        protected override object ExecuteCmd(params object[] paras)
        {
            var list = paras[0] as ICollection;
            IList<IPProgramSystem> items = list.Cast<IPProgramSystem>().ToList<IPProgramSystem>();
            if (Interaction.ShowDeleteIPProgramSystemsConfirmationDialog(list.Count))
            {
                var batchOp = new DeleteIPProgramSystemBatchOp(items);
                ExecuteBatchOp(batchOp);
                return true;
            }
            return false;
        }
    }
}
