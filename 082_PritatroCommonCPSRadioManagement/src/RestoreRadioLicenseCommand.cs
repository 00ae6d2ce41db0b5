/*
 * Restores radio licenses through RestoreRadioLicenseBatchOp. The command is enabled only when a
 * non-empty license collection is passed and every license's raw FeatureStatus equals
 * Intercom.LicenseValidity.UNKNOWN.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using ASK.Interface;

    class RestoreRadioLicenseCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            var licenses = paras[0] as ObservableCollection<RadioLicenseBase>;
            if (licenses == null || !licenses.Any())
            {
                return false;
            }

            foreach (var license in licenses)
            {
                // A single license in any other state disables the command for the whole
                // collection.
                if (license.RawData.FeatureStatus != (byte)Intercom.LicenseValidity.UNKNOWN)
                {
                    return false;
                }
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }


            var licenses = paras[0] as ObservableCollection<RadioLicenseBase>;
            if (licenses == null || !licenses.Any())
            {
                return null;
            }
            // The batch operation is given no key store, since this variable is always null here.
            Dictionary<string, ISystemKeyData> licenseKeyStore = null;

            // The identity Select plus ToList gives the batch operation its own list, so later
            // changes to the observable collection don't alter what it receives.
            var bo = new RestoreRadioLicenseBatchOp(licenses.Select(license => license)
                .ToList(), licenseKeyStore);
            this.ExecuteBatchOp(bo);

            // Returns true after starting the batch operation, and null when there was nothing to
            // restore.
            return true;
        }
    } 
}
