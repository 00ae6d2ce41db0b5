/*
 * CP_EMERALDREPEATERIDENTIFICATION packs and unpacks as an ordinary integer only inside a channel
 * that IsInCapmaxChannel accepts. In every other channel, both directions pin the value to 1,
 * whatever was entered or stored.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_EMERALDREPEATERIDENTIFICATION", ProductFamily.Linux_SLTR_E9000, "")]
    [BLValueConverter("ConventionalPersonality", "CP_EMERALDREPEATERIDENTIFICATION", ProductFamily.SLTR_E9000, "03.00.00")]
    public class CpEmeraldrepeateridentificationConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            if (dlField.IsInCapmaxChannel())
            {
                base.Pack(dlField);
            }
            else
            {
                // Outside such a channel, the user's value is ignored and 1 is written.
                dlField.CPValue = 1;
            }
        }

        public override void UnPack(IField dlField)
        {
            if (dlField.IsInCapmaxChannel())
            {
                base.UnPack(dlField);
            }
            else
            {
                // This mirrors Pack, so the GUI shows 1 whatever CP value was read.
                dlField.Cast<IIntegerField>().Value = 1;
            }
        }
    }

}
