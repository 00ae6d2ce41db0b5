/*
 * Converts the TTSRULESET_RULESET binary of the TextToSpeechRuleSetCompressed table by reversing
 * its byte order in both directions, with the CPValue held as a ByteArrayValue wrapping a
 * MemoryStream. Since reversal is its own inverse, Pack after UnPack restores the original bytes.
 */
using System.IO;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VoiceAnnouncement
{
    [BLValueConverter("TextToSpeechRuleSetCompressed", "TTSRULESET_RULESET", ProductFamily.MOTOTRBO_3,
        "07.07.00")]
    [BLValueConverter("TextToSpeechRuleSetCompressed", "TTSRULESET_RULESET", ProductFamily.VIRTUAL,
        "")]
    public class TtsrulesetUnpackConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            var fieldBin = dlField.Cast<IBinaryField>();

            var data = (dlField.CPValue as ByteArrayValue).Data.ToArray();
            fieldBin.BinValue = new byte[data.Length];

            int counter = 0;
            // Fills the new array from the end: CPValue bytes [1, 2, 3] become BinValue [3, 2, 1].
            for (int i = data.Length - 1; i >= 0; i--)
            {
                fieldBin.BinValue[counter] = data[i];
                counter++;
            }
        }

        public override void Pack(IField dlField)
        {
            var fieldBin = dlField.Cast<IBinaryField>();
            byte[] data = new byte[fieldBin.BinValue.Length];

            int counter = 0;
            // Reads BinValue front to back and writes data back to front, mirroring UnPack.
            for (int i = data.Length - 1; i >= 0; i--)
            {
                data[i] = fieldBin.BinValue[counter];
                counter++;
            }

            dlField.CPValue = new ByteArrayValue { Data = new MemoryStream(data) };
        }
    }
}
