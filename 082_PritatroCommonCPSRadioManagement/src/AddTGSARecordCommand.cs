namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using System.Windows;
    using System.Windows.Threading;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.LocalService;

    /// <summary>
    /// Class --> AddTGSARecordCommand
    /// This command is to add TGSA records.
    /// </summary>
    internal class AddTgsaRecordCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>The generated TGSA records.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // No null check: a missing or wrong-typed context throws a NullReferenceException on
            // the next call.
            AddTGSARecordContext recordsToAdd = paras[0] as AddTGSARecordContext;

            Guid batchId;
            // The batch id comes from the generated records, so the batch operation and the
            // returned records share one id.
            List<PCRManageSystemTGSAInfo> uiRecordsList = recordsToAdd.GenerateTGSARecords(out batchId);
            AddTGSARecordBatchOp batchOp = new AddTGSARecordBatchOp(uiRecordsList, batchId);

            this.ExecuteBatchOp(batchOp);

            // The generated list is returned to the caller after the batch operation has been
            // handed the same list.
            return uiRecordsList;
        }

        /// <summary>
        /// Determines whether this instance can execute.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            AddTGSARecordContext recordsToAdd = paras[0] as AddTGSARecordContext;
            // Allowed range is 1 to 40000 records inclusive. Zero or anything above 40000 disables
            // adding.
            if (recordsToAdd.Count > 0 && recordsToAdd.Count <= 40000)
            {
                return true;
            }

            return false;
        }
    }
}
