/*
 * Packs VAC_TEXTTOSPEECHSPEEDRATECHANGE, and unpacking is left to the inherited boolean converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("VoiceAnnouncement", "VAC_TEXTTOSPEECHSPEEDRATECHANGE", ProductFamily.Tahiti)]
    public class VAC_TEXTTOSPEECHSPEEDRATECHANGE_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            var cpFieldTXTTRTCH = dlField as IBoolField;
            // The radio value is always true, regardless of the field's own value.
            cpFieldTXTTRTCH.CPValue = true;
        }
    }
}
