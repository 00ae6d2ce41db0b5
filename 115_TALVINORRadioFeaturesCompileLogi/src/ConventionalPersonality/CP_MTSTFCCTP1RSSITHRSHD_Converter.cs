/*
 * Shifts the CM140 field CP_MTSTFCCTP1RSSITHRSHD by 130 in each direction: GUI2CP adds 130 before
 * the value is written to the codeplug, and CP2GUI subtracts it when reading. A GUI value of -100
 * is stored as 30 and reads back as -100.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Conevrter for CP_MTSTFCCTP1RSSITHRSHD
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_MTSTFCCTP1RSSITHRSHD", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM140)]
    public class CP_MTSTFCCTP1RSSITHRSHD_Converter : ExpressionConverter
    {
        public CP_MTSTFCCTP1RSSITHRSHD_Converter()
        {
            GUI2CP = new ConvertInteger(delegate(int value)
            {
                return value + 130;
            });
            CP2GUI = new ConvertInteger(delegate(int value)
            {
                return value - 130;
            });
        }
    }
}
