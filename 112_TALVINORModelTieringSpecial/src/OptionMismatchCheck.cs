/*
 * Implements IOptionMismatch for these radios. Per-record used-option evaluation goes through
 * RecordUsedOptionsCalculator, and the comparison between radio and configuration goes through
 * RadioOptionsMismatchAlgorithm. The other members deserialize option collections with
 * display-parent links, copy mismatched feature codes into an MVO entry, or return empty results
 * for message and PCI queries.
 */
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering.Engine;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TALVINOR.ModelTiering.Special
{
    public partial class OptionMismatchCheck : IOptionMismatch
    {
        /// <summary>
        /// Runs a new calculator for each record and keeps only its UsedOptions. Null or empty
        /// input gives an empty dictionary, and a record that appears twice makes Dictionary.Add
        /// throw.
        /// </summary>
        public Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(IList<IRecord> records)
        {
            if (null == records || !records.Any())
            {
                return new Dictionary<IRecord, OptionsCollection>();
            }

            Dictionary<IRecord, OptionsCollection> result = new Dictionary<IRecord, OptionsCollection>();
            foreach (var record in records)
            {
                var optionCollection = new RecordUsedOptionsCalculator(record).Calculate().UsedOptions;
                result.Add(record, optionCollection);
            }

            return result;
        }

        /// <summary>
        /// Uses the same loop as EvalutationMinimumOptionPerRecord but stores the whole calculation
        /// result, so callers get the mismatch details and not just the used options.
        /// </summary>
        public Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(IList<IRecord> records)
        {
            if (null == records || !records.Any())
            {
                return new Dictionary<IRecord, IOptionMismatchDetails>();
            }

            Dictionary<IRecord, IOptionMismatchDetails> result = new Dictionary<IRecord, IOptionMismatchDetails>();
            foreach (var record in records)
            {
                var recordUsedOptionsCalculator = new RecordUsedOptionsCalculator(record);
                var recordOptionMismatchDetail = recordUsedOptionsCalculator.Calculate();
                result.Add(record, recordOptionMismatchDetail);
            }
            return result;
        }

        public List<RadioFeatureSet> RadioOptionCheck(OptionMismatchCheckArg arg)
        {
            // A new algorithm is built on each call, because it holds state for this argument and
            // changes its mismatch set while calculating.
            var calculator = new RadioOptionsMismatchAlgorithm(arg);
            return calculator.Calculate();
        }

        public OptionsCollection GetOptionsCollection(ProductFamily productFamily, string serializedOptions)
        {
            var optionCollection = OptionsCollection.DeserializeFromXML(serializedOptions);

            // Each deserialized option gets its ParentOptionID from FeatureSpecial for the given
            // family, or null when no display parent exists.
            foreach (var option in optionCollection.OptionsList)
            {
                option.ParentOptionID = GetDisplayParentFeature(productFamily, option.OptionTag);
            }

            return optionCollection;
        }

        private PCR_OptionIDDefinition GetDisplayParentFeature(ProductFamily productFamily, string optionID)
        {
            var displayParent = FeatureSpecial.GetDisplayParentFeature(optionID, productFamily);
            if (string.IsNullOrEmpty(displayParent))
            {
                return null;
            }

            return new PCR_OptionIDDefinition(displayParent);
        }

        /// <summary>
        /// Formats each FeatureID with the invariant culture and parses it as a PCR_CFSFeatureCode,
        /// skipping any ID that fails to parse. The enum's string form becomes both the OptionID
        /// and the OptionTag of the HOption added to mvoEntry_WiPCI.
        /// </summary>
        public void AddMismatchOptionsToMVOEntry(Configuration config, List<RadioFeatureSet> mismatchOptions, ProductFamily productFamily, MVOEntry mvoEntry_WiPCI)
        {
            foreach (var mismatchOption in mismatchOptions)
            {
                if (!System.Enum.TryParse(mismatchOption.FeatureID.ToString(CultureInfo.InvariantCulture), out PCR_CFSFeatureCode option))
                    continue;

                HOption optionAdd = new HOption()
                {
                    OptionID = option.ToString(),
                    OptionTag = option.ToString()
                };
                mvoEntry_WiPCI.Options.Add(optionAdd);
            }
        }

        /// <summary>
        /// These radios have no ASTRO options, so no message is given.
        /// </summary>
        public List<string> GetMessageForMismatchedOptions(IBLDocument doc, List<ASTRO_OptionIDs> mismatchedOptionIds)
        {
            return new List<string>();
        }

        /// <summary>
        /// Returns a new empty array on every call, as GetVisiblePCIs does.
        /// </summary>
        public HOption[] GetUsedPCIs(IBLDocument doc)
        {
            return new HOption[] { };
        }

        public HOption[] GetVisiblePCIs(IBLDocument doc)
        {
            return new HOption[] { };
        }
    }
}
