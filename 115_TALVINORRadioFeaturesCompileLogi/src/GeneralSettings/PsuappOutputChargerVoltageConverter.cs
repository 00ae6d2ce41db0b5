/*
 * Packs the charger output voltage as whole millivolts and chooses the source by model: Andros
 * models take the GUI value of the sibling voltage 0 field, all others the field's own GUI value.
 * Unpacking is the base class's millivolt-to-volt division.
 */
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Used to convert OUTPUT_CHARGER_VOLTAGE (mV) to displayed charger output Voltage (Vdc)
    /// </summary>
    [BLValueConverter("GeneralSettings", "PSUAPP_OUTPUT_CHARGER_VOLTAGE",
        ProductFamily.IP)]
    public class PsuappOutputChargerVoltageConverter : PsuappOutputChargerVoltageBaseConverter
    {
        public override void Pack(IField dlField)
        {
            // Only the first VirtualRadioModel record decides the model.
            var virModel = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsAndros(virModel))
            {
                var sameLayerField0 = dlField.GetSiblingNotNull<IField>("PSUAPP_OUTPUT_CHARGER_VOLTAGE_0");
                // The base helper multiplies by 1000 and truncates to int, e.g. 13.8 becomes
                // 13800.
                this.Pack(dlField, sameLayerField0.Cast<IDecimalField>().Value);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
