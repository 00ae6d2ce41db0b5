namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class --> DeleteSACRecordsCommand
    /// This command is to delete SAC records.
    /// </summary>
    internal class DeleteSacRecordsCommand : CommandBase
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
            IList<PCRManageSystemSACInfo> sacList = (paras[0] as ICollection)?.Cast<PCRManageSystemSACInfo>().ToList();
            if (sacList == null || !sacList.Any())
            {
                return false;
            }

            // A single MOTOTRBO record linked to a radio, one whose RadioUuid is set and not
            // empty, disables deleting the whole selection.
            foreach (PCRManageSystemSACInfo sac in sacList)
            {
                if (sac.DeviceType == SACDeviceType.MOTOTRBO.ToString())
                {
                    // A null or empty Guid means the record is not bound to a radio, so it does
                    // not block deletion.
                    if (sac.RadioUuid != null && sac.RadioUuid != System.Guid.Empty)
                    {
                        return false;
                    }
                }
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
            ICollection sacIItems = paras[0] as ICollection;
            IList<PCRManageSystemSACInfo> sacList = sacIItems.Cast<PCRManageSystemSACInfo>().ToList();
            // Deletion goes ahead only after the user confirms; cancelling returns false.
            if (Interaction.ShowDeleteSACRecordsConfirmationDialog(sacIItems.Count))
            {
                DeleteSACRecordBatchOp batchOp = new DeleteSACRecordBatchOp(sacList);
                this.ExecuteBatchOp(batchOp);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
