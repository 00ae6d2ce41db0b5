/*
 * Opens a dialog for choosing a configuration for a list of radios. CanExecute refuses a
 * disallowed role, an empty list, and any radio that the template service says cannot select a
 * configuration or that lacks MVO. Under CPS with radio central it also refuses radios that are
 * not all upgradeable. ExecuteCmd checks modify access, requires one product family, fetches
 * compatible configurations and passes cloned radios to the dialog.
 */
using Autofac;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Represent a command that select configuration(s) for an list of radios
    /// </summary>
    internal class SelectConfigurationCommand : CommandBase
    {
        public SelectConfigurationCommand()
            : base(null, null)
        {
        }

        /// <summary>
        /// return true if all conditions are met
        /// </summary>
        /// <param name="paras">parameters</param>
        /// <returns>return true if all conditions are met</returns>
        public override bool CanExecute(params object[] paras)
        {
            // paras[0] must be an IList<RadioBase>; a null list makes Any() below throw.
            IList<RadioBase> radios = paras[0] as IList<RadioBase>;
            bool result = true;

            //RM-3683, Prohibit the selection of configuration
            // for RadioCengtral and Non admin and Non integrator
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(Global.Constants.MOD_ACCESS_INTEGRATE_RADIO))
            {
                return false;
            }

            if (radios.Any() == false)
            {
                return false;
            }

            // The first radio that fails either check ends the method with false.
            foreach (RadioBase radio in radios)
            {
                IService templateService = ServiceContainer.Instance.TemplateService;
                if (!templateService.IsRadioCanSelectAConfiguration(radio.ToEntity()))
                {
                    return false;
                }

                if (!LocalServiceUtility.HasMVO(radio))
                {
                    return false;
                }
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.CPS && RuntimeInfo.RadioCentral)
            {
                //RM-1844 [RM - RC + CPS] Should not support Radio Upgrade.
                if (!AreAllDevicesUpgradeable(radios))
                {
                    return false;
                }
            }

            return result;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IList<RadioBase> radios = paras[0] as IList<RadioBase>;//MC-APCO
            // The product family and model number come from the first radio, so the list must not
            // be empty.
            var _productFamily = radios[0].ProductFamily;
            // Access to all serial numbers is checked before the product-family check runs.
            LocalService.CheckAccessForRadioResources(radios.Select(x => x.SerialNumber).ToList(), "modify");
            // Validate the radios selected, make sure all of the product family matched.
            foreach (var x in radios)
            {
                if (x.ProductFamily != _productFamily)
                {
                    throw new LegacyCommonException(CommonErrorCode.MIXED_PRODUCT_TYPE_RADIOS);
                }
            }


            // The filter uses fixed values for portable/mobile and flash code, so only the first
            // radio's model number and the mandatory sets vary.
            PortableOrMobileEnum requestPortabelOrMobile = PortableOrMobileEnum.Unsigned;
            string requestFlashCode = string.Empty;
            FilterParameter_OfListCompatibleConfiguration filter = new Server.EntityModel.GenericModel.ParameterClasses.FilterParameter_OfListCompatibleConfiguration
            {
                NeedPortableOrMobile = requestPortabelOrMobile,
                ModelNumber = radios[0].ModelNumber,
                FlashCode = requestFlashCode,
                MandatorySetsList = this.LocalService.GetMandatorySetsList()
            };

            var configurationList = this.LocalService.GetCompatibleConfigurationList(_productFamily, filter);
            var ctx = new SelectConfigurationContext();
            // The dialog gets the results of Clone() rather than the caller's list items.
            var clonedRadios = radios.Select(d => d.Clone() as RadioBase).ToList();
            ctx.Radios = new ObservableCollection<RadioBase>(clonedRadios);

            ctx.Configurations = CollectionViewSource.GetDefaultView(configurationList);
            // The loading status is copied only when the returned list implements IViewCache.
            IViewCache viewCache = configurationList as IViewCache;
            if (viewCache != null)
            {
                ctx.LoadingStatus = viewCache.LoadingStatus;
            }     

            Interaction.ShowSelectConfigurationDialog(ctx);
            return null;
        }

        private static bool AreAllDevicesUpgradeable(IList<RadioBase> targetDevices)
        {
            // A null UpgradeAbility counts as false. An empty list would return true, but
            // CanExecute rejects empty lists earlier.
            return targetDevices.All(d => d.UpgradeAbility.GetValueOrDefault());
        }
    }
}
