/*
 * Packs SURC_DATACAPABILITY as the negation of the sibling SURC_VOICEONLY value, so a voice-only
 * setting packs false. SurcVoiceonlyConverter rebuilds voice-only from this CP value on unpack.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "SURC_DATACAPABILITY", ProductFamily.APXNEXT)]
    public class SurcDatacapabilityConverter : PackOnlyConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            var voiceOnly = dlField.GetSiblingNotNull<BL.Core.Interface.IBoolField>("SURC_VOICEONLY");
            dlField.Cast<BL.Core.Interface.IBoolField>().CPValue = !voiceOnly.Value;
        }
    }
}
