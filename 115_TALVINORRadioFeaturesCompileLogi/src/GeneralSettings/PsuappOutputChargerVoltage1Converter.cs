namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Used to convert OUTPUT_CHARGER_VOLTAGE_1 (mV) to displayed charger output voltage 1 (Vdc)
    /// </summary>
    [BLValueConverter("GeneralSettings", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_1",
        ProductFamily.IP, "03.00.00")]
    public class PsuappOutputChargerVoltage1Converter : PsuappOutputChargerVoltageBaseConverter
    {
    }
}
