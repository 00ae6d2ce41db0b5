using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.EntityModel;
using SharedService = Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceContainer;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Prepare all the radios to be able to schedule a upgrade job by applying a template to those radios.
    /// </summary>
    public class PcrPrepareRadioForUpgradeFirmwareCommand : CommandBase
    {
        /// <summary>
        /// Determines if the command CSP upgrade request can be executed.
        /// </summary>
        /// <param name="paras">Selected radios.</param>
        /// <returns>True if a firmware is selected, false otherwise.</returns>
        public override bool CanExecute(params object[] paras)
        {
            // Validate input
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException("paras");
            }
            if ((paras[0] as SelectFirmwareContext).SelectedFirmware == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Based upon select radios, prepare a upgrade request which will then generates a upgrade job.
        /// If no radio is available for the upgrade, a notification will show up and no upgrade will take effect.
        /// </summary>
        /// <param name="paras">Select radios and firmware.</param>
        /// <returns>Null</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Validate input param
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException("paras");
            }
            var selectFirmwareContext = paras[0] as SelectFirmwareContext;
            // Cast without a null check, so GetAvailableRadioCount below requires the local
            // service to implement IPcrLocalService.
            var localService = this.LocalService as IPcrLocalService;
            
            // Fails when the user lacks modify access to any selected radio, before any template
            // or count work is done.
            this.LocalService.CheckAccessForRadioResources(selectFirmwareContext.Radios.Select(x => x.SerialNumber).ToList(), "modify");

           
            // The same downgrade flag is passed to the view cache and to the count, so both see
            // the same set of eligible radios.
            var isAllowDowngrade = LocalServiceUtility.IsAllowDowngrade();
            var context = new ApplyTemplatetoRelatedRadiosContextForPCRUpgarde();
            context.RadioPairs = new TemplateRelatedRadiosViewCacheForPcrUpgarde(selectFirmwareContext.Templates.ToList(),
                selectFirmwareContext.SelectedFirmware.Uuid,
                isAllowDowngrade);
            context.Templates = new ObservableCollection<TemplateBase>(selectFirmwareContext.Templates);
            context.SelectFirmwareContext = selectFirmwareContext;
            context.ContextOperation = ApplyTemplatetoRelatedRadiosContext.Operation.UpgardeFirmwareForPCR;
            var showContext = context;
            var availableTemplates = selectFirmwareContext.Templates.Select(item => item.TemplateID).ToList();
            var availableCount = localService.GetAvailableRadioCount(availableTemplates, selectFirmwareContext.SelectedFirmware.Uuid, isAllowDowngrade);
            // With no eligible radio only a notification is shown, and the apply dialog never
            // opens.
            if (availableCount == 0)
            {
                Interaction.ShowNotificationDialog(Resources.NoAvailableRadio, Resources.Validator_MessageBox_Caption);
                return null;
            }
            Interaction.ShowApplyTemplatetoRelatedRadiosDialog(showContext);
            return null;
        }
    }
}   
