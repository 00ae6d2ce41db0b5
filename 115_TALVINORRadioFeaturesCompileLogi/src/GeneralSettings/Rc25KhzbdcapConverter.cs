/*
 * Packs RC_25KHZBDCAP as 0 or 1 from the radio model and option records rather than from this
 * field's own GUI value. Unpacking is left to the CPIntegerConverter base.
 */
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Compile.Interface.Converters;

    /// <summary>
    /// Convert methodology: 
    ///     25K Capable(Required)=false&&Model is NA : "Disabled" 
    ///     25K Capable(Required)=true&&Model is NA :"Enabled" 
    ///     Normal Radio : "Enabled" 
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_25KHZBDCAP",
        ProductFamily.PremierRs | ProductFamily.Lxx | ProductFamily.Mxx)]
    public class Rc25KhzbdcapConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            var intField = dlField.Cast<IIntegerField>();
            // Both lookups use the first record of their top-level record set.
            var virModel = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            var isUS = DeviceRelatedUtil.IsNA25KhzModel(virModel);
            var firstOptions = dlField.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
            // The option is read even for models where it does not affect the result.
            var rc25KhzReqdBoolField = firstOptions.GetFieldNotNull<IBoolField>("OPTIONS_NA_TRBOCPS_25KHZ");
            // NA 25 kHz models follow the option: true packs 1, false packs 0.
            if (isUS)
            {
                if (rc25KhzReqdBoolField.Value)
                {
                    intField.CPValue = 1;
                }
                else
                {
                    intField.CPValue = 0;
                }
            }
            else
            {
                // Every other model packs 1 regardless of the option.
                intField.CPValue = 1;
            }
        }
    }
}
