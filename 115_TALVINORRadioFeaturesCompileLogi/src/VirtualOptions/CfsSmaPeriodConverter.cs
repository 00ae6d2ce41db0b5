/*
 * Derives CFS_SMAPERIOD from the SMA options of the first VirtualRadioOptions record and the
 * derived-options table looked up by this field's name. Pack writes the period of the last enabled
 * CFS_SMA_ option, falling back to 1; UnPack sets the list to the enabled or disabled key by
 * whether CPValue appears as a period in that table.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.ModelTiering.Special;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VirtualOptions
{
    [BL.Compile.Interface.BLValueConverterAttribute("VirtualRadioOptions", "CFS_SMAPERIOD",
        ProductFamily.VIRTUAL, "")]
    public class CfsSmaPeriodConverter : CPListConverter 
    {
        private const string smaPrefix = "CFS_SMA_";

        public override void Pack(IField dlField)
        {
            IRecord recCfsOptions = dlField.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            string cfsEnabledSmaName = string.Empty;

            // Find the last CFS SMA name that is enabled
            var cfsEnabledSma = recCfsOptions.Children.Where(node => node.Name.StartsWith(smaPrefix, StringComparison.Ordinal) &&
                                                                     node.Cast<IListField>().Value.Equals(CFS_FEATURE_Lov.CFS_ENABLED.Key, StringComparison.Ordinal));
            if (cfsEnabledSma != null)
            {
                // Where returns a sequence rather than null, so this runs even when nothing
                // matches; LastOrDefault then yields null and Pack takes the default branch.
                cfsEnabledSmaName = cfsEnabledSma.LastOrDefault()?.Name;
            }

            // Set to the SMA Period of that enabled SMA
            var smaDerivedOptions = DerivedOptionsAccessor.Instance.GetDerivedOptionsEnabledValuesForMasterField(dlField.Name);
            string smaPeriodValueAsString = string.Empty;
            // The table maps SMA names to period strings: if the last enabled SMA maps to "3",
            // CPValue becomes 3, while a null name, a missing key or unparsable text gives 1.
            if (cfsEnabledSmaName != null && smaDerivedOptions.TryGetValue(cfsEnabledSmaName, out smaPeriodValueAsString) && Int32.TryParse(smaPeriodValueAsString, out int smaPeriodInt))
            {
                dlField.CPValue = smaPeriodInt;
            }
            else
            {
                // First option 
                dlField.CPValue = 1;
            }
        }

        /// <summary>
        /// Compares each table value with CPValue.ToString() ordinally; with no match
        /// FirstOrDefault returns a default pair whose key is null, which selects the disabled key.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // if model has an enabled SMA with an SMA Period selection
            if (!string.IsNullOrEmpty(DerivedOptionsAccessor.Instance.GetDerivedOptionsEnabledValuesForMasterField(dlField.Name)
                .FirstOrDefault(x => x.Value != null && x.Value.Equals(dlField.CPValue.ToString(), StringComparison.Ordinal)).Key))
            {
                dlField.Cast<IListField>().Value = CFS_FEATURE_Lov.CFS_ENABLED.Key;
            }
            else
            {
                dlField.Cast<IListField>().Value = CFS_FEATURE_Lov.CFS_DISABLED.Key;
            }
        }
    }
}
