/*
 * Imports radios into a group from a CSV file through the shared CSV import base. The command is
 * refused in maintenance mode with non-admin roles and requires AddDevice write access.
 * ProcessParameters stores the target group. The header methods declare that the file has an alias
 * row and must contain SerialNumber, and that it may contain the PAC's known headers plus a few
 * extras. GetImportBatchOp creates the PCR batch operation for that group and hooks a completion
 * handler that publishes RefreshGroupsTree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ImportFileToRadioGridCommand : ImportFileToGridCommandBase
    {
        /// <summary>
        /// The target group, taken from the single command parameter in ProcessParameters and
        /// passed to the batch operation.
        /// </summary>
        private Group group;

        public ImportFileToRadioGridCommand()
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsMaintenanceModeWithNonAdminRoles())
            {
                return false;
            }

            // The base check is called without the parameters.
            return base.CanExecute();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // CanExecute is checked again here. A call made while the command is disabled returns
            // false before the access check.
            if (!CanExecute(paras))
            {
                return false;
            }

            this.LocalService.CheckAccessForResource("AddDevice", "write");
            return base.ExecuteCmd(paras);
        }

        protected override void ProcessParameters(params object[] paras)
        {
            // Exactly one parameter is required. A parameter that is not a Group leaves group null
            // instead of throwing.
            if (paras == null || paras.Length != 1)
            {
                throw new ArgumentException("paras");
            }

            this.group = paras[0] as Group;
        }

        protected override bool HasHeaderAliasRow()
        {
            return true;
        }

        protected override IEnumerable<string> GetRequiredHeadersList()
        {
            return new List<string>
                   {
                       "SerialNumber"
                   };
        }

        protected override IEnumerable<string> GetValidHeadersList()
        {
            // The header set depends on the PAC, and only PCR also accepts IPProgramSystemAlias.
            var pac = GetPac();
            var validHeaderList = CsvHeaderConverter.GetAllCSVHeaderList(pac);
            validHeaderList.Add("CopyFromRadio");
            validHeaderList.Add("ConfigurationName");
            if (pac == PacIdentifier.PCR)
            {
                validHeaderList.Add("IPProgramSystemAlias");
            }

            return validHeaderList;
        }

        private static PacIdentifier GetPac()
        {
            // Translates the runtime PACIdentifier into the CSV layer's PacIdentifier. Any value
            // other than DP, PCR or SP maps to Invalid.
            var pac = PacIdentifier.Invalid;
            switch (RuntimeInfo.PACIdentifier)
            {
                case PACIdentifier.DP:
                    pac = PacIdentifier.DP;
                    break;
                case PACIdentifier.PCR:
                    pac = PacIdentifier.PCR;
                    break;
                case PACIdentifier.SP:
                    pac = PacIdentifier.SP;
                    break;
            }

            return pac;
        }

        protected override AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile)
        {
            ImportCSVBatchOp op = null;
            // Only PCR has an import operation. For any other PAC, op stays null and the exception
            // below is thrown.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                op = new PCRImportCSVBatchOp(this.group, Thread.CurrentThread.CurrentCulture, csvFile);
            if (op == null)
                throw new LegacyCommonException(CommonErrorCode.ObjectNull, "op");

            // On completion the handler publishes RefreshGroupsTree with a null payload through
            // the Prism event aggregator.
            op.RunWorkerCompleted += this.OnBatchJobCompleted;
            // The operation receives the radio grid's layout.
            op.DataGridInfo = Interaction.GetDataGridInfoForRadios();

            return op;
        }

        private void OnBatchJobCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var eventAggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<Microsoft.Practices.Prism.Events.IEventAggregator>();
            eventAggregator.GetEvent<RefreshGroupsTree>().Publish(null);
        }
    }
}
