/*
 * Shifts the RSSI threshold by 130 between its GUI and packed forms: packing adds 130 and
 * unpacking subtracts it, so a GUI value of -100 packs as 30.
 */
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "BP_MTSTFCCTP1RSSITHRSHD", ProductFamily.XPR_Family, "")]
    public class BP_MTSTFCCTP1RSSITHRSHD_Converter : ExpressionConverter
    {
        public BP_MTSTFCCTP1RSSITHRSHD_Converter() : base()
        {
            // The two lambdas must stay inverses of each other, or a value will not survive a pack
            // and unpack round trip.
            GUI2CP = new BL.Compile.Interface.Converters.ConvertInteger(value => value + 130);
            CP2GUI = new BL.Compile.Interface.Converters.ConvertInteger(value => value - 130);
        }
    }
}
