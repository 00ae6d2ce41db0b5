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
    using LocalService;
    using System.Collections;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using System.Windows;
    using System.Windows.Threading;
    using Pritatro.CommonCPS.RadioManagement.Global;

    /// <summary>
    /// Class --> DeleteTGSARecordsCommand
    /// This command is to delete TGSA records.
    /// </summary>
    internal class DeleteTgsaRecordsCommand : CommandBase
    {
        /// <summary>
        /// Determines whether this instance can execute.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // A null or non-collection first parameter yields a null list, which the check below
            // turns into false.
            IList<PCRManageSystemTGSAInfo> tgsaList = (paras[0] as ICollection)?.Cast<PCRManageSystemTGSAInfo>().ToList();
            // An empty selection disables delete.
            if (tgsaList == null || !tgsaList.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>Process result. True: Success; False: Failed</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            ICollection tgsaIItems = paras[0] as ICollection;
            IList<PCRManageSystemTGSAInfo> tgsaList = tgsaIItems.Cast<PCRManageSystemTGSAInfo>().ToList();
            // The confirmation dialog shows the count of the original collection, which equals the
            // list length after the cast.
            if (Interaction.ShowDeleteTGSARecordsConfirmationDialog(tgsaIItems.Count))
            {
                DeleteTGSARecordBatchOp batchOp = new DeleteTGSARecordBatchOp(tgsaList);
                this.ExecuteBatchOp(batchOp);
                return true;
            }
            else
            {
                // Returning false tells the caller the user cancelled and no records were deleted.
                return false;
            }
        }
    }
}
