using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using BL.Core.Interface;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Collects the options used by the nodes of a record, including the options they depend on.
    /// </summary>
    public class RecordUsedOptions
    {
        /// <summary>
        /// Collects options per node full name; the same option can be recorded under several
        /// nodes.
        /// </summary>
        public readonly IOptionMismatchDetails OptionMismatchDetails = new OptionMismatchDetails();

        /// <summary>
        /// Add the used options and the options they depend on.
        /// </summary>
        /// <param name="nodeFullName">the full name of the node using the options</param>
        /// <param name="addOptions">the used options</param>
        public void AddUsedOptions(string nodeFullName, IEnumerable<MinimalOption> addOptions)
        {
            foreach (MinimalOption option in addOptions)
            {
                string optionTag = AddOneUsedOption(nodeFullName, option);
                // The option tag must be a name in PCR_CFSFeatureCode; Enum.Parse throws for any
                // other tag.
                AddDependedOptions(nodeFullName, optionTag, option.Family);
            }
        }

        /// <summary>
        /// Add one used option.
        /// </summary>
        /// <param name="nodeFullName">the full name of the node using the option</param>
        /// <param name="option">the used option</param>
        /// <returns>the tag of the option</returns>
        public string AddOneUsedOption(string nodeFullName, MinimalOption option)
        {
            // A definition is built from the tag alone, so register count and notice come only
            // from the PCR_OptionIDDefinition constructor.
            PCR_OptionIDDefinition optionDefinition = new PCR_OptionIDDefinition(option.Option, null);
            OptionDesItem optionItem = new OptionDesItem(option.Option, optionDefinition, option.Family);
            OptionMismatchDetails.Add(nodeFullName, optionItem);
            return option.Option;
        }

        private void AddDependedOptions(string nodeFullName, string optionTag, ProductFamily family)
        {
            PCR_CFSFeatureCode featureCode = (PCR_CFSFeatureCode)Enum.Parse(typeof(PCR_CFSFeatureCode), optionTag);
            // Dependencies are gathered for every feature combined with the parsed one, not only
            // for the feature itself.
            foreach (PCR_CFSFeatureCode feature in PCR_CFSFeatureCodeExtensions.GetCombinedFeatures(featureCode))
            {
                OptionDependence dependence = OptionsDependenceAccessor.Instance.GetOptionDependence(feature.ToString());
                if (dependence == null)
                {
                    // Features with no dependence entry add nothing more.
                    continue;
                }

                // Only dependencies in the same product family as the used option are added. Those
                // are added once and are not expanded further.
                foreach (MinimalOption dependedOption in dependence.MinimalOptions.Where(x => x.Family == family))
                {
                    AddOneUsedOption(nodeFullName, dependedOption);
                }
            }
        }
    }
}
