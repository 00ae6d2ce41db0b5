/*
 * Cancels jobs for the radios gathered in a SelectRunningRadiosContext: those that needed no
 * confirmation, plus the running radios the user picked.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// CancelRunningJobsCommand
    /// </summary>
    internal class CancelRunningJobsCommand: CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if(paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var context = paras[0] as SelectRunningRadiosContext;
            // Enabled when at least one radio is in either list; for example, 0 confirmation-free
            // radios and 0 picked running radios disables it.
            return 0 < context.Radios.Count + context.SelectRunningRadios.Count;
        }

        /// <summary>
        /// CancelRunningJobsCommand execution
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var context = paras[0] as SelectRunningRadiosContext;

            // Confirmation-free radios come first, then the picked ones; running radios left
            // unpicked are not cancelled.
            List<RadioBase> allRadios = new List<RadioBase>(context.Radios.ToList());
            allRadios.AddRange(context.SelectRunningRadios.ToList());

            CancelJobBatchOp op = new CancelJobBatchOp(allRadios);
            ExecuteBatchOp(op);

            return true;
        }

    }
}
