/*
 * On unpack, shows charger output voltage 0 in volts. It takes the millivolt CP value of the
 * sibling PSUAPP_OUTPUT_CHARGER_VOLTAGE field, not of this field, and divides it by 1000.
 */
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Compile.Interface.Converters;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Used to convert OUTPUT_CHARGER_VOLTAGE_0 (mV) to displayed charger output voltage 0 (Vdc)
    /// </summary>
    [BLValueConverter("GeneralSettings", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_0",
        ProductFamily.IP)]
    public class PsuappOutputChargerVoltage0Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Convert mV to Vdc
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            IDecimalField psuAppChargeVoltInVdc = dlField.GetSiblingNotNull<IDecimalField>("PSUAPP_OUTPUT_CHARGER_VOLTAGE");
            // The conversion uses the invariant culture, and a null CP value converts to 0; e.g.
            // 13800 becomes 13.8 V below.
            var psuAppChargerVoltageInMv = Convert.ToDecimal(psuAppChargeVoltInVdc.CPValue, CultureInfo.InvariantCulture);
            IDecimalField targetField = dlField.Cast<IDecimalField>();
            // This GUI value is what PsuappOutputChargerVoltageConverter packs from for Andros
            // models.
            targetField.Value = psuAppChargerVoltageInMv / 1000m;
        }
    }
}
