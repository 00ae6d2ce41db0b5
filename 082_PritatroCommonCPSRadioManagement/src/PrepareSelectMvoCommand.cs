/*
 * Builds the Select MVO dialog for a set of selected radios and returns the context that the
 * dialog worked on. CanExecute decides from the runtime PAC identifier and the Radio Central flag
 * whether the selected radios are validated at all. ExecuteCmd fills a SelectMVOContext with the
 * radios' Clone results. Under RM_PCR it also loads regions and a default region, attaches four
 * selection-changed handlers and seeds the product families. Each handler reloads the next list,
 * and each reload then sets the next selection. This chains product family to versions, then
 * product identifiers, then model numbers, then options.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.ComponentModel;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Prepares the select mvo command.
    /// </summary>
    public class PrepareSelectMvoCommand : CommandBase
    {
        /// <summary>
        /// Maps a PAC identifier to the product families that Select MVO may offer. Only RM_PCR has
        /// an entry, so under any other identifier RetreiveValidProductFamilies returns an empty
        /// list.
        /// </summary>
        private static readonly Dictionary<Global.PACIdentifier, List<ProductFamily>> ProductFamilyForSelectMVO =
            new Dictionary<Global.PACIdentifier, List<ProductFamily>>
            {
                {
                    Global.PACIdentifier.RM_PCR,
                    new List<ProductFamily>
                    {
                        ProductFamily.ASTRO_25_OTA_CODEPLUG, ProductFamily.ASTRO25_SMARTX_OTA_CODEPLUG
                    }
                }
            };

        /// <summary>
        /// Select MVO's Product Identifier property changed handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Property changed event arguments.</param>
        public void SelectedProductIdentifierPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            var context = sender as SelectMVOContext;
            // Reloads the model number list when the product identifier changes.
            this.ReloadAvailableModelNumbers(context);
        }

        /// <summary>
        /// Select MVO's Firmware Version property changed handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Property changed event arguments.</param>
        public void SelectedVersionPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            var context = sender as SelectMVOContext;
            // Reloads the product identifier list when the firmware version changes.
            this.ReloadAvailableProductIdentifiers(context);
        }

        /// <summary>
        /// Select MVO's Product Family property changed handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Property changed event arguments.</param>
        public void SelectedProductFamilyPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            var context = sender as SelectMVOContext;
            // Reloads the version list when the product family changes. This is the top of the
            // reload chain.
            this.ReloadAvailableVersions(context);
        }

        /// <summary>
        /// Select MVO's Model Number property changed handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Property changed event arguments.</param>
        public void SelectedModelNumberPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            var context = sender as SelectMVOContext;
            // Reloads the options when the model number changes. This is the last step of the
            // chain.
            this.ReloadAvailableOptions(context);
        }

        /// <summary>
        /// Checks if this command can be executed with the specified parameters.
        /// </summary>
        /// <param name="paras">The parameters should be a collection including the context of the command and etc.</param>
        /// <returns>
        /// true if validation passes; otherwise false.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // NEW_MR in Radio Central mode can never execute. RM_PCR in Radio Central mode also
            // returns false, because it skips the else-if branch while flag is still false. Every
            // other combination goes on to validate the radios. Example: RM_PCR with RadioCentral
            // false reaches UIValidateService.CanSelectMVO.
            bool flag = Global.RuntimeInfo.PACIdentifier == Global.PACIdentifier.NEW_MR
                        && Global.RuntimeInfo.RadioCentral;
            if (flag)
            {
                flag = false;
            }
            else if (Global.RuntimeInfo.PACIdentifier != Global.PACIdentifier.RM_PCR || Global.RuntimeInfo.RadioCentral == false)
            {
                if (paras != null && paras.Any())
                {
                    // The first parameter must be an ObservableCollection<RadioBase>. Any other
                    // type casts to null, and CanExecute then returns false.
                    var selectedRadios = paras[0] as ObservableCollection<RadioBase>;
                    if (selectedRadios != null && selectedRadios.Any())
                    {
                        flag = UIValidateService.CanSelectMVO(selectedRadios);
                        return flag;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Selected mvo's execute command.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>Mvo context.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // The dialog always opens in Normal mode.
            var context = new SelectMVOContext { CurrentMode = DialogMode.Normal };
            var selectedRadios = paras[0] as ObservableCollection<RadioBase>;
            // The modify access check runs on the serial numbers of all selected radios. It runs
            // before the context is filled or the dialog is shown.
            this.LocalService.CheckAccessForRadioResources(
                selectedRadios.Select(x => x.SerialNumber).ToList(),
                "modify");

            if (selectedRadios != null)
            {
                foreach (var radio in selectedRadios)
                {
                    // Each radio is stored as its Clone result, not as the caller's instance.
                    context.RadiosToApplyMVO.Add((RadioBase)radio.Clone());
                }
            }

            // A new SelectMvoViewCache is created for each run, so nothing carries over from an
            // earlier dialog.
            context.RadiosHaveMVO = new SelectMvoViewCache();
            if (Global.RuntimeInfo.PACIdentifier == Global.PACIdentifier.RM_PCR)
            {
                // Under RM_PCR the local service is expected to be a PcrLocalService, which
                // supplies the region list.
                var pcrLocalService = LocalServiceProxy.GetInstance().LocalService as PcrLocalService;
                context.RegionList = pcrLocalService.GetRegionList();
                // The region is set before any handler is attached. Later reloads read
                // SelectedRegion, so it must already hold its value when the product family is
                // selected.
                context.SelectedRegion = this.GetDefaultOrReservedRegion();
                // The handlers are attached before SelectedProductFamily is set at 344, so
                // choosing the first family can start the reload chain.
                context.SelectedProductFamilyPropertyChanged += this.SelectedProductFamilyPropertyChangedHandler;
                context.SelectedVersionPropertyChanged += this.SelectedVersionPropertyChangedHandler;
                context.SelectedProductIdentifierPropertyChanged += this.SelectedProductIdentifierPropertyChangedHandler;
                context.SelectedModelNumberPropertyChanged += this.SelectedModelNumberPropertyChangedHandler;

                var validProductFamilies = this.RetreiveValidProductFamilies();
                if (validProductFamilies != null && validProductFamilies.Any())
                {
                    // The first valid family is selected before AvailableProductFamily is filled
                    // with all the valid families.
                    context.SelectedProductFamily = validProductFamilies.FirstOrDefault();
                    foreach (var productFamily in validProductFamilies)
                    {
                        context.AvailableProductFamily.Add(productFamily);
                    }
                }
            }

            // The context goes back to the caller holding whatever selections it has once
            // ShowSelectMVODialog returns.
            Interaction.ShowSelectMVODialog(context);

            return context;
        }

        /// <summary>
        /// Gets the default or reserved region.
        /// </summary>
        /// <returns>Enum of region</returns>
        private RegionName GetDefaultOrReservedRegion()
        {
            // Get DefaultOrReservedRegion from database and set
            // Default region is NorthAmerica
            RegionName region = RegionName.NorthAmerica;
            IDeviceService deviceService = ServiceContainer.Instance.RadioService;
            Pritatro.Common.LogUtility.LogManager.GetLogger("RMC_Logger").EventInfo("GetDefaultOrReservedRegion");

            // The user's last region for a new radio wins. Only when that setting is empty is the
            // device service's default region asked for. A null default or RegionName.None from
            // the service keeps NorthAmerica.
            if (string.IsNullOrEmpty(UserConfig.Settings.LastRegionForNewRadio))
            {
                Pritatro.Common.LogUtility.LogManager.GetLogger("RMC_Logger").EventInfo("LastRegionForNewRadio is null");
                var regionNullable = deviceService.GetDefaultRegion();

                if (regionNullable.HasValue && (regionNullable != RegionName.None))
                {
                    region = regionNullable.Value;
                }
            }
            else
            {
                Pritatro.Common.LogUtility.LogManager.GetLogger("RMC_Logger").EventInfo($"LastRegionForNewRadio is {UserConfig.Settings.LastRegionForNewRadio}");
                // The parse ignores case, so "northamerica" gives RegionName.NorthAmerica. A
                // setting that does not parse keeps NorthAmerica, and the service default is not
                // consulted.
                if (Enum.TryParse(UserConfig.Settings.LastRegionForNewRadio, true, out RegionName result))
                {
                    region = result;
                }
            }

            return region;
        }

        /// <summary>
        /// Retreives the valid product families.
        /// </summary>
        /// <returns>return all product families.</returns>
        protected List<ProductFamily> RetreiveValidProductFamilies()
        {
            // Gets every product family the configuration operation offers. The result is then
            // narrowed by ProductFamilyForSelectMVO.
            var listPrtFamily = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableProductFamilies();
            if (listPrtFamily != null && ProductFamilyForSelectMVO.ContainsKey(Global.RuntimeInfo.PACIdentifier))
            {
                // Keeps the factory's order and drops families that are not mapped. Example: under
                // RM_PCR, [ASTRO_25_OTA_CODEPLUG, X, ASTRO25_SMARTX_OTA_CODEPLUG] becomes
                // [ASTRO_25_OTA_CODEPLUG, ASTRO25_SMARTX_OTA_CODEPLUG].
                return listPrtFamily.Where(pf => ProductFamilyForSelectMVO[Global.RuntimeInfo.PACIdentifier].Contains(pf)).ToList();
            }

            return new List<ProductFamily>();
        }

        /// <summary>
        /// Reloads the available versions.
        /// </summary>
        /// <param name="context">The context.</param>
        private void ReloadAvailableVersions(SelectMVOContext context)
        {
            // Versions depend only on the selected product family.
            var fwVersions = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableVersions(context.SelectedProductFamily);
            // A null result leaves the old list in place. The selection below is still reset to
            // that list's first entry.
            if (fwVersions != null)
            {
                context.AvailableVersions.Clear();

                foreach (var fwVersion in fwVersions)
                {
                    context.AvailableVersions.Add(fwVersion);
                }
            }

            // An empty list gives a null version, which the later reloads receive as their version
            // argument.
            context.SelectedVersion = context.AvailableVersions.FirstOrDefault();
        }

        /// <summary>
        /// Reloads the available product identifiers.
        /// </summary>
        /// <param name="context">The context.</param>
        private void ReloadAvailableProductIdentifiers(SelectMVOContext context)
        {
            // Product identifiers depend on the family, the version and the region.
            var productIdentifiers = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableProductIdentifiers(context.SelectedProductFamily, context.SelectedVersion, context.SelectedRegion);
            if (productIdentifiers != null)
            {
                context.AvailableProductIdentifiers.Clear();

                foreach (var productIdentifier in productIdentifiers)
                {
                    context.AvailableProductIdentifiers.Add(productIdentifier);
                }
            }

            // The first identifier becomes the selection, or null if there is none.
            context.SelectedProductIdentifier = context.AvailableProductIdentifiers.FirstOrDefault();
        }

        /// <summary>
        /// Reloads the available model numbers.
        /// </summary>
        /// <param name="context">The context.</param>
        private void ReloadAvailableModelNumbers(SelectMVOContext context)
        {
            // Model numbers add the selected product identifier to the family, version and region
            // filters.
            var modelNumbers = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableModelNumbers(context.SelectedProductFamily, context.SelectedVersion, context.SelectedProductIdentifier, context.SelectedRegion);
            if (modelNumbers != null)
            {
                context.AvailableModelNumbers.Clear();

                foreach (var modelNumber in modelNumbers)
                {
                    context.AvailableModelNumbers.Add(modelNumber);
                }
            }

            context.SelectedModelNumber = context.AvailableModelNumbers.FirstOrDefault();
        }

        /// <summary>
        /// Reloads the available options.
        /// </summary>
        /// <param name="context">The context.</param>
        private void ReloadAvailableOptions(SelectMVOContext context)
        {
            // Options are looked up by family, version, model number and region. The product
            // identifier is not passed.
            var options = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableOptions(context.SelectedProductFamily, context.SelectedVersion, context.SelectedModelNumber, context.SelectedRegion);
            if (options != null)
            {
                // Options are cleared only when the lookup returns a result. No option selection
                // is reset here.
                context.AvailableOptions.Clear();
                // Builds a two-level tree. Options with no ParentOptionID become top nodes, and
                // options whose ParentOptionID equals a top node's OptionID become its children.
                // Example: A (root), B (parent A) and C (parent B) give A with child B, and C is
                // not added anywhere.
                var rootNodes = options.OptionsList.Where(q => q.ParentOptionID == null).ToList();
                var noneRootNodes = options.OptionsList.Where(q => q.ParentOptionID != null).ToList();
                foreach (var parentNode in rootNodes)
                {
                    var uiParentModelNode = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter.ToUIModel(parentNode);
                    foreach (var childNode in noneRootNodes.Where(q => parentNode.OptionID.Equals(q.ParentOptionID)).ToList())
                    {
                        uiParentModelNode.ChildrenOptions.Add(Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter.ToUIModel(childNode));
                    }

                    context.AvailableOptions.Add(uiParentModelNode);
                }
            }
        }
    }
}
