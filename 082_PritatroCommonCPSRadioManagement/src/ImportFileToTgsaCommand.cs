using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The command for importing a CSV file to TGSA grid.
    /// </summary>
    public class ImportFileToTgsaCommand : ImportFileToGridCommandBase
    {
        /// <summary>
        /// Set in ProcessParameters and passed to the batch op, which runs later.
        /// </summary>
        private Guid? systemID;
        private IEnumerable<PCRTGSASiteSelection> siteSelectionList;

        /// <summary>
        /// The base check runs first. A call with no parameters then throws instead of returning
        /// false, and a null or empty system ID in slot 0 disables the command.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            bool canExec = base.CanExecute(paras);

            if (canExec)
            {
                if (paras == null || !paras.Any())
                {
                    throw new ArgumentException("paras");
                }

                var systemID = paras[0] as Guid?;
                if (!systemID.HasValue || systemID.Value == Guid.Empty)
                {
                    canExec = false;
                }
            }

            return canExec;
        }

        /// <summary>
        /// Expects exactly [system ID, site selections]. The selections are cloned into a new list
        /// so that changes to the grid during the background import do not affect what the batch op
        /// sees. A null slot 1 throws here.
        /// </summary>
        protected override void ProcessParameters(params object[] paras)
        {
            if (paras == null || paras.Count() != 2)
            {
                throw new ArgumentException("paras");
            }

            systemID = paras[0] as Guid?;

            var list = paras[1] as IEnumerable<PCRTGSASiteSelection>;
            siteSelectionList = list.Select(d => d.Clone() as PCRTGSASiteSelection).ToList();
        }

        /// <summary>
        /// The file carries a row of header aliases, which the base class handles.
        /// </summary>
        protected override bool HasHeaderAliasRow()
        {
            return true;
        }

        /// <summary>
        /// Get a list of the headers which must be found in a file being imported via ImportFileToTgsaCommand.
        /// </summary>
        /// <returns>The list of header names.</returns>
        protected override IEnumerable<string> GetRequiredHeadersList()
        {
            // TalkGroupID is the only column that must be present. It identifies the record each
            // row updates.
            var requiredHeaderNames = new List<string>();

            requiredHeaderNames.Add("TalkGroupID");

            return requiredHeaderNames;
        }

        /// <summary>
        /// Get a list of the valid headers in the file being imported.
        /// </summary>
        /// <returns>The list of header names.</returns>
        protected override IEnumerable<string> GetValidHeadersList()
        {
            var validHeaderNames = new List<string>();

            validHeaderNames.Add("TalkGroupID");
            validHeaderNames.Add("QueuePriority");
            validHeaderNames.Add("TGSASiteSelName");
            validHeaderNames.Add("PriorityMonitor");

            return validHeaderNames;
        }

        /// <summary>
        /// Get the abstract batch operation to apply the import process on records read from the input file.
        /// </summary>
        /// <remarks>
        /// This method is called by the base class, ImportFileToGridCommandBase, during execution.
        /// </remarks>
        /// <param name="csvFile">The CSV file being imported.</param>
        /// <returns>The batch operation for import process.</returns>
        protected override AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile)
        {
            // The culture is captured on the calling thread so that the batch op parses values the
            // same way even if it runs on another thread.
            var batchOp = new ImportTGSARecordsBatchOp(systemID, Thread.CurrentThread.CurrentCulture, csvFile, siteSelectionList);
            batchOp.DataGridInfo = Interaction.GetDataGridInfoForTGSA();

            return batchOp;
        }
    }
}
