namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using ASK.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
    using RFResourceRepository;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Class --> SubmitCmscLicenseAssignmentCommand
    /// </summary>
    internal class SubmitCmscLicenseAssignmentCommand : CommandBase
    {
        /// <summary>
        /// Determines whether this instance can execute.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // registContext
            RegisterCapacityMaxLicenseContext context = paras[0] as RegisterCapacityMaxLicenseContext;

            // Null check
            if (context == null)
            {
                return false;
            }

            // there must be devices selected and registration lists must have one registration item
            if (!context.SelectedDevices.Any())
            {
                return false;
            }

            // Only items the user has ticked count here; a ticked list that is empty disables the
            // command.
            List<EIDDetail> selected = context.EIDDetails.Where(ed => ed.IsSelected).ToList();
            if (!selected.Any())
            {
                return false;
            }

            // Running sum of requested quantities across the ticked items, used after the loop to
            // reject a request that asks for nothing.
            int totalQuantity = 0;

            // Any single ticked item that asks for more than it has available disables the whole
            // submission, even if the other items fit.
            foreach (EIDDetail eID in selected)
            {
                totalQuantity += eID.RegistrationQuantity;

                // registered quantity must be less than or equals to available quantity
                if (eID.RegistrationQuantity > eID.AvailableCount)
                {
                    return false;
                }
            }

            // if registration total quantity is greater than 0, at least one item has available quantity
            if (totalQuantity > 0)
            {
                // Needs at least one ticked item with a positive available count. For example,
                // quantities 2 and 0 against availabilities 0 and 3 pass the first loop only if 2
                // <= 0, so this point is reached only when every quantity fits its availability.
                foreach (EIDDetail eID in selected)
                {
                    if (eID.AvailableCount > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>True when the batch operation was executed; otherwise null.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Both the context and the real id are required. Fewer than two parameters returns
            // null, and the batch operation is never started.
            if (paras.Length < 2)
            {
                return null;
            }

            // Direct cast: anything other than a boxed int in the second slot throws here.
            int pcrRealId = (int)paras[1];

            // registContext
            RegisterCapacityMaxLicenseContext context = paras[0] as RegisterCapacityMaxLicenseContext;

            // Null check
            if (context == null)
            {
                return null;
            }

            // there must be devices selected and registration lists must have one registration item
            if (!context.SelectedDevices.Any())
            {
                return null;
            }

            // Execution takes only the ticked items that CanExecute checks, and of those only the
            // ones with a quantity greater than zero. A ticked item with zero quantity is not
            // submitted.
            List<EIDDetail> selected = context.EIDDetails.Where(ed => ed.IsSelected && ed.RegistrationQuantity > 0).ToList();

            // single registration features can only be registered once per radio
            List<string> duplicateRegistration = new List<string>();
            List<string> singleRegistration = new List<string>();
            List<string> dependencyRegistration = new List<string>();

            // Every item is cast to PCREIDDetail, so any other EIDDetail subtype in the list
            // throws an InvalidCastException.
            foreach (EIDDetail item in selected)
            {
                // A single-registration tag seen a second time collects its display name once per
                // extra occurrence, so three copies of one tag add two entries.
                if (Utility.IsSingleRegistrationFeature(((PCREIDDetail)item).FeatureNameTag))
                {
                    if (singleRegistration.Contains(((PCREIDDetail)item).FeatureNameTag))
                    {
                        duplicateRegistration.Add(((PCREIDDetail)item).FeatureDisplayName);
                    }
                    else
                    {
                        singleRegistration.Add(((PCREIDDetail)item).FeatureNameTag);
                    }
                }
                // Tags that have a dependency are collected without duplicates and checked against
                // every selected radio below.
                if (Utility.IsRegistrationFeatureHasDependency(((PCREIDDetail)item).FeatureNameTag))
                {
                    if (!dependencyRegistration.Contains(((PCREIDDetail)item).FeatureNameTag) )
                    {
                        dependencyRegistration.Add(((PCREIDDetail)item).FeatureNameTag);
                    }
                }
            }
            // All duplicate features are reported together in one comma-joined message, and
            // nothing is submitted.
            if (duplicateRegistration.Any())
            {
                throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.RMC_CapacityMaxLicence_MaxFeatureCountReached, string.Join(",", duplicateRegistration)));
            }
            // When any dependency tag is present, the submission goes ahead only if the loop below
            // leaves pass true. Tags other than the one matched below never set it.
            if (dependencyRegistration.Any())
            {
                bool pass = false;
                foreach (string tag in dependencyRegistration)
                {
                    if (tag.Equals("GLOBAL_DMR3_BRIDGE_DISABLED"))
                    {
                        // Every selected radio must already have the bridge-enabled license in one
                        // of the two purchased states. The first radio without it ends the check
                        // as failed.
                        foreach (RadioBase device in context.SelectedDevices.ToList())
                        {
                            // The "as" cast assumes every selected device is a PCRRadio. Any other
                            // device type gives null and throws on member access.
                            PcrCFSItem enableLic = (device as PCRRadio).LicensedFeatureList.FirstOrDefault(lic => lic.FeatureName == PCRRFResources.CFS_DMR3_BRIDGE_ENABLED);
                            if (enableLic == null)
                            {
                                pass = false;
                                break;
                            }
                            else if (enableLic.FeatureStauts == Resources.RadioPurchasedAndConfigurationUsed ||
                                enableLic.FeatureStauts == Resources.RadioPurchasedAndConfigurationNotUsed)
                            {
                                pass = true;
                            }
                            else
                            {
                                pass = false;
                                break;
                            }
                        }
                    }
                }
                if (!pass)
                {
                    throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.RMC_CapacityMaxBridge_Enabled_IsNotPurchased, "GLOBAL_DMR3_BRIDGE_DISABLED"));
                }
            }

            Dictionary<string, ISystemKeyData> registrationOptionEIDs = null;

            // Radios are copied to a new list, so later changes to the selection do not alter the
            // batch.
            var batchOp = new SubmitCMSCLicenseAssignmentBatchOp(context.SelectedDevices.ToList(), selected, registrationOptionEIDs, pcrRealId);
            this.ExecuteBatchOp(batchOp);
            return true;
        }
    }
}
