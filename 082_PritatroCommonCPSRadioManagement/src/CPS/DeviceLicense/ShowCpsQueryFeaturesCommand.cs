/*
 * Opens the EID feature query dialog. It reuses a register-license context passed as the first
 * parameter, or builds an empty one.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using CommonBase.Utility;
    using LocalService;
    using UIModels;

    /// <summary>
    /// Query Eid feature
    /// </summary>
    public class ShowCpsQueryFeaturesCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            CpsRegisterRadioLicenseContext licenseContext;
            // Any other first parameter, or none at all, leads to a new context rather than an
            // error.
            if (paras.Any() && paras[0] is CpsRegisterRadioLicenseContext)
            {
                licenseContext = (CpsRegisterRadioLicenseContext)paras[0];
            }
            else
            {
                // Every collection starts empty and non-null, so the dialog begins with no EIDs,
                // history or statuses, and later Add calls on RegDeviceStatus have a collection to
                // use.
                licenseContext = new CpsRegisterRadioLicenseContext
                {
                    EIDDetails = new ObservableCollection<EIDDetail>(),
                    SelectedEidDetails = new ObservableCollection<EIDDetail>(),
                    EidHistory = new List<string>(),
                    EidString = string.Empty,
                    SelectChangeSource = null,
                    RegDeviceStatus = new ObservableCollectionFast<CpsDeviceLicenseStatus>()
                };
            }

            CpsInternalInstances.Interaction.ShowCpsQueryEidFeaturesDialog(licenseContext);

            // The result is always true, whichever way the context was obtained.
            return true;
        }

        public override bool CanExecute(params object[] paras)
        {
            // Always executable.
            return true;
        }
    }
}
