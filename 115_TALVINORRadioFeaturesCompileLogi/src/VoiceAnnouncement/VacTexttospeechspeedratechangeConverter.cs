/*
 * Overrides Pack for the VAC_TEXTTOSPEECHSPEEDRATECHANGE bool field; UnPack is left to
 * CPBoolConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VoiceAnnouncement
{
    [BLValueConverter("VoiceAnnouncement", "VAC_TEXTTOSPEECHSPEEDRATECHANGE", ProductFamily.MOTOTRBO_3 | ProductFamily.VIRTUAL, "")]
    public class VacTexttospeechspeedratechangeConverter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField fieldThis = dlField.Cast<IBoolField>();
            // The stored Value is never read, so every pack writes true.
            fieldThis.CPValue = true;
        }
    }
}
