/*
 * Clones one TGSA record onto a list of TGSA records. The user must first confirm in a dialog that
 * shows the source record's talk group ID. Only on confirmation is a CloneTGSARecordBatchOp
 * created and handed to the base class's batch execution. The Boolean result tells the caller
 * whether the clone was started (true) or declined (false).
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.Common.LegacyCustomException;
    using System.Collections;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using System.Collections.Concurrent;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Windows;
    using System.Windows.Threading;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using System.Globalization;

    /// <summary>
    /// Class --> CloneTGSARecordCommand
    /// This command is to clone a TGSA record.
    /// </summary>
    internal class CloneTgsaRecordCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>Process result. True: Success; False: Failed</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // paras[0] must be a non-generic collection holding only PCRManageSystemTGSAInfo
            // items, because Cast throws on any other element; paras[1] is the source record, and
            // its talk group ID is formatted with the current culture for the dialog.
            IList<PCRManageSystemTGSAInfo> tgsaList = (paras[0] as ICollection).Cast<PCRManageSystemTGSAInfo>().ToList();
            PCRManageSystemTGSAInfo itemToClone = paras[1] as PCRManageSystemTGSAInfo;

            if (Interaction.ShowCloneTGSARecordsConfirmationDialog(itemToClone.TalkGroupID.ToString(CultureInfo.CurrentCulture)))
            {
                CloneTGSARecordBatchOp batchOp = new CloneTGSARecordBatchOp(tgsaList, itemToClone);
                this.ExecuteBatchOp(batchOp);
                return true;
            }
            else
            {
                // When the user declines, no batch operation is created, so the listed records
                // stay as they were.
                return false;
            }
        }
    }
}
