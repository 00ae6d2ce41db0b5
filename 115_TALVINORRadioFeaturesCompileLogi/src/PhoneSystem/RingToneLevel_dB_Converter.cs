/*
 * Maps the CM ring tone level between stored and displayed values with a fixed offset of 25.
 * CP2GUI subtracts the offset and GUI2CP adds it back, so a value survives a round trip. For
 * example, stored 30 displays as 5, and entering -10 stores 15.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_RINGTONELEVEL", ProductFamily.CM, "")]
    public class RingToneLevel_dB_Converter : ExpressionConverter
    {
        public RingToneLevel_dB_Converter()
        {
            this.CP2GUI = new ConvertInteger(value =>
            {
                int outValue = value;
                outValue -= 25;
                return outValue;
            });

            this.GUI2CP = new ConvertInteger(value =>
            {
                int outValue = value;
                outValue += 25;
                return outValue;
            });
        }
    }
}
