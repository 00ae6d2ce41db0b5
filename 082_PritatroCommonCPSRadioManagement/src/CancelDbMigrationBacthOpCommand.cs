/*
 * Cancels the batch operation whose job ID comes in as the first parameter; CanExecute always
 * allows it, and an unknown ID is a no-op that still returns true.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Cancel the RM database migration operation
    /// </summary>
    internal class CancelDbMigrationBacthOpCommand : CommandBase
    {
        #region Member Methods

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Unboxing throws if the first parameter isn't a Guid.
            Guid jobOpID = (Guid)paras[0];

            var jobOp = BatchOpManager.Instance.FindByJbcId(jobOpID);
            if (jobOp != null)
            {
                jobOp.CancelAsync();
            }

            return true;
        }

        #endregion
    }
}
