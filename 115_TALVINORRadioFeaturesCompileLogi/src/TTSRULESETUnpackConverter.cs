/*
 * Converts the compressed text-to-speech rule set between the field's binary value and the radio's
 * byte-array value by reversing byte order in both directions. Because each direction is a full
 * reversal, a pack followed by an unpack restores the original bytes, and an empty array stays
 * empty.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System.IO;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("TextToSpeechRuleSetCompressed", "TTSRULESET_RULESET", ProductFamily.Tahiti, "07.07.00")]
    public class TTSRULESETUnpackConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            var dlBinaryField = ConvertTo<IBinaryField>(dlField);

            // The radio bytes are copied out of the ByteArrayValue stream before being reversed
            // into a new BinValue array.
            var dlHexData = (dlField.CPValue as ByteArrayValue).Data.ToArray();

            dlBinaryField.BinValue = new byte[dlHexData.Length];

            var index = 0;
            // The last radio byte becomes the first value byte, so the bytes 01 02 03 unpack as 03
            // 02 01.
            for (var i = dlHexData.Length - 1; i >= 0; i--)
            {
                dlBinaryField.BinValue[index] = dlHexData[i];
                index++;
            }
        }

        public override void Pack(IField dlField)
        {
            var dlBinaryField = ConvertTo<IBinaryField>(dlField);

            var dlHexData = new byte[dlBinaryField.BinValue.Length];

            var index = 0;
            // Mirrors UnPack by filling the output array from its end, so the value bytes 03 02 01
            // pack back to 01 02 03.
            for (var i = dlHexData.Length - 1; i >= 0; i--)
            {
                dlHexData[i] = dlBinaryField.BinValue[index];
                index++;
            }

            dlField.CPValue = new ByteArrayValue
            {
                Data = new MemoryStream(dlHexData)
            };
        }
    }
}
