/*
 * Applies the IP programming system chosen in a SelectIPProgramSystemContext to that context's
 * radios through ApplyIPProgramSystemBatchOp.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class SelectIpProgramSystemCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                return false;
            }

            var context = paras[0] as SelectIPProgramSystemContext;
            if (context == null)
            {
                return false;
            }

            // Exactly one selection is required; zero selections or several both disable the
            // command.
            if (context.SelectedIPProgramSystems.Count != 1)
            {
                return false;
            }

            return true;
        }



        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var context = paras[0] as SelectIPProgramSystemContext;

            if (context == null)
            {
                throw new ArgumentNullException(nameof(paras), "Missing context");
            }

            // ExecuteCmd only checks that at least one system is selected and then applies the one
            // at index 0, so it depends on CanExecute for the exactly-one rule.
            if (!context.SelectedIPProgramSystems.Any())
            {
                throw new ArgumentException("No IP Program System selected.");
            }
            // An empty radio list is rejected with an exception rather than run as an empty batch.
            if (!context.Radios.Any())
            {
                throw new ArgumentException("Not assigning to any radios.");
            }
            var batchOp = new ApplyIPProgramSystemBatchOp(context.Radios, context.SelectedIPProgramSystems[0]);
            this.ExecuteBatchOp(batchOp);

            return null;
        }
    }
}
