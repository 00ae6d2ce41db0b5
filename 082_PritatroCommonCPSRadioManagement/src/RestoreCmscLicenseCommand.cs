/*
 * Restores deleted CMSC licenses. The command is enabled only when every selected license has the
 * deleted feature status. Execution hands the selection to a restore batch operation together with
 * a system key dictionary that is left null.
 */
using System.Linq;
using ASK.Interface;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Command to manage restore CMSC license
    /// </summary>
    internal class RestoreCmscLicenseCommand : CommandBase
    {
        /// <summary>
        /// This FeatureStatus value marks a license as deleted; CanExecute compares each selected
        /// license's raw data against it.
        /// </summary>
        private const int FeatureStatusDeleted = 16;

        /// <summary>
        /// Determines whether this instance can execute.
        /// </summary>
        /// <param name="paras">SelectedItems</param>
        /// <returns>
        /// 	<c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            // Anything that is not an ObservableCollection of RadioLicenseBase yields null and
            // disables the command.
            var selectedItems = paras[0] as ObservableCollection<RadioLicenseBase>;
            if (selectedItems == null || !selectedItems.Any())
            {
                return false;
            }
            
            foreach (var item in selectedItems)
            {
                // A single license that is not in the deleted status disables the command, so a
                // mixed selection cannot be restored.
                if (item.RawData.FeatureStatus != FeatureStatusDeleted)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Execute restore license.
        /// </summary>
        /// <param name="paras">SelectedItems</param>
        /// <returns>true</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            var selectedItems = paras[0] as ObservableCollection<RadioLicenseBase>;
            if (selectedItems == null || !selectedItems.Any())
            {
                return null;
            }

            Dictionary<string, ISystemKeyData> systemKeyDic = null;

            // The selection is copied into a new list for the batch operation.
            RestoreCMSCLicenseBatchOp batchOp = new RestoreCMSCLicenseBatchOp(
                selectedItems.Select(license => license as RadioLicenseBase).ToList(),
                systemKeyDic
                );

            ExecuteBatchOp(batchOp);

            return true;
        }
    }
}
