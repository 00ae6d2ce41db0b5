/*
 * Clones one SAC record onto a list of SAC records. The user first confirms in a dialog that shows
 * the source record's device ID, and only after confirmation is a CloneSACRecordBatchOp built and
 * run through the base class's batch execution. The Boolean result tells the caller whether the
 * clone was started or declined.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using System.Collections;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Collections.Concurrent;
    using System.Windows;
    using System.Windows.Threading;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Class --> CloneSACRecordCommand
    /// This command is to clone a SAC record.
    /// </summary>
    internal class CloneSacRecordCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>Process result. True: Success; False: Failed</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // paras[0] must be a non-generic collection whose every element is a
            // PCRManageSystemSACInfo, since Cast throws on any other element; paras[1] is the
            // record being cloned.
            IList<PCRManageSystemSACInfo> sacList = (paras[0] as ICollection).Cast<PCRManageSystemSACInfo>().ToList();
            PCRManageSystemSACInfo itemToClone = paras[1] as PCRManageSystemSACInfo;

            if (Interaction.ShowCloneSACRecordsConfirmationDialog(itemToClone.DeviceID.ToString(CultureInfo.CurrentCulture)))
            {
                CloneSACRecordBatchOp batchOp = new CloneSACRecordBatchOp(sacList, itemToClone);
                this.ExecuteBatchOp(batchOp);
                return true;
            }
            else
            {
                // Declining the dialog returns false without building a batch operation, so this
                // command leaves the listed records unchanged.
                return false;
            }
        }
    }
}
