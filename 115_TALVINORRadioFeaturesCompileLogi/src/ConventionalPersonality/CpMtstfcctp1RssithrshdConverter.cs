/*
 * For SLTR_SPECIAL, CP_MTSTFCCTP1RSSITHRSHD is packed by adding 130 to the GUI value and unpacked
 * by subtracting 130. For example, -90 in the GUI is stored as 40, and 40 reads back as -90.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_MTSTFCCTP1RSSITHRSHD
    /// for SLTR_SPECIAL
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_MTSTFCCTP1RSSITHRSHD", ProductFamily.SLTR_SPECIAL, "")]
    public class CpMtstfcctp1RssithrshdConverter : ExpressionConverter
    {
        public CpMtstfcctp1RssithrshdConverter()
        {
            this.GUI2CP = new ConvertInteger((int value) =>
                value + 130);

            this.CP2GUI = new ConvertInteger((int value) =>
                value - 130);
        }
    }
}
