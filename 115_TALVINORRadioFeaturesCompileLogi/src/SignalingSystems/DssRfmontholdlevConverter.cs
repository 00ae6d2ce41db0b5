/*
 * Maps the DSS_RFMONTHOLDLEV integer to its CPValue by adding 116 and dividing by 3, and maps it
 * back by multiplying by 3 and subtracting 116.
 */
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BLValueConverter("SignalingSystems", "DSS_RFMONTHOLDLEV",
        ProductFamily.MOTOTRBO_WR220, "")]
    public class DssRfmontholdlevConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField fieldThis = dlField.Cast<IIntegerField>();
            // Integer division truncates, so only values where Value + 116 is a multiple of 3
            // survive a round trip: -110 packs to 2 and unpacks to -110, but -109 also packs to 2.
            fieldThis.CPValue = (fieldThis.Value + 116) / 3;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField fieldThis = dlField.Cast<IIntegerField>();
            fieldThis.Value = System.Convert.ToInt32(fieldThis.CPValue, NumberFormatInfo.InvariantInfo) * 3 - 116;
        }
    }
}
