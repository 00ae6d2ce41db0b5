using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The command for importing a CSV file to SAC grid.
    /// </summary>
    public class ImportFileToSacCommand : ImportFileToGridCommandBase
    {
        /// <summary>
        /// Filled by ProcessParameters and handed to the import batch op.
        /// </summary>
        private Guid? systemID;
        private IEnumerable<PCRSACSiteSelection> siteSelectionList;
        private IEnumerable<PCRSACSelSite> siteList;

        /// <summary>
        /// The same rule as the TGSA import applies: an empty parameter list throws, and a missing
        /// or Guid.Empty system ID in slot 0 disables the command.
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
        /// Expects exactly [system ID, site selections, sites]. Both lists are cloned so that the
        /// import works on a snapshot that later grid edits cannot change. Either list being null
        /// throws.
        /// </summary>
        protected override void ProcessParameters(params object[] paras)
        {
            if (paras == null || paras.Count() != 3)
            {
                throw new ArgumentException("paras");
            }

            this.systemID = paras[0] as Guid?;

            var list = paras[1] as IEnumerable<PCRSACSiteSelection>;
            this.siteSelectionList = list.Select(d => d.Clone() as PCRSACSiteSelection).ToList();

            // This local shadows the field of the same name, so the assignment on the next line
            // needs the this. prefix to target the field.
            var siteList = paras[2] as IEnumerable<PCRSACSelSite>;
            this.siteList = siteList.Select(d => d.Clone() as PCRSACSelSite).ToList();
        }

        protected override bool HasHeaderAliasRow()
        {
            return true;
        }

        /// <summary>
        /// Get a list of the headers which must be found in a file being imported via ImportFileToSacCommand.
        /// </summary>
        /// <returns>The list of header names.</returns>
        protected override IEnumerable<string> GetRequiredHeadersList()
        {
            // A device row is identified by its type together with its ID, so both columns must be
            // present.
            var requiredNames = new List<string>();

            requiredNames.Add("DeviceType");
            requiredNames.Add("DeviceID");

            return requiredNames;
        }

        /// <summary>
        /// Get a list of the valid headers in the file being imported.
        /// </summary>
        /// <returns>The list of header names.</returns>
        protected override IEnumerable<string> GetValidHeadersList()
        {
            // The name columns listed here match the headers produced by
            // ExportSacToFileCommand.ConvertFieldNameToHeader. This lets an exported file be
            // imported again.
            var validNames = new List<string>
                         {
                            "DeviceType", "SerialNumber", "PhysicalSerialNumber", "DeviceID", "EnabledOnSystem", "QueuePriority",
                            "SACSiteSelName", "TelephoneGatewayName",
                            "RecordingSiteName", "GroupDataCall", "IndividualDataCall",
                            "GroupVoiceCall", "BroadcastVoiceCall", "IndividualVoiceCall", "ReceiveIndividualVoiceCall", "MultiSiteAllCall", "SiteAllCall", "TelephoneCall", "ReceiveTelephoneCall", 
                            "EmergencyCall", "RemoteMonitor", "ReceiveRemoteMonitor", "ShortDataCall", "CallAlert",
                            "InitiateStunRevive", "ReceiveStunRevive", "VoiceInterruptTX", "RadioCheckTX", "StatusCall", "SystemAllCallTx", "KillRX",
                            "KillTx", "DgnaRx", "Preempt", "VIEA", "UserDomainID"
                          };

            return validNames;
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
            // The required headers are passed to the batch op as well as to the base header check.
            var requiredHeaders = GetRequiredHeadersList();

            var batchOp = new ImportSACRecordsBatchOp(systemID, Thread.CurrentThread.CurrentCulture, csvFile, siteSelectionList, siteList, requiredHeaders);
            batchOp.DataGridInfo = Interaction.GetDataGridInfoForSAC();

            return batchOp;
        }
    }
}
