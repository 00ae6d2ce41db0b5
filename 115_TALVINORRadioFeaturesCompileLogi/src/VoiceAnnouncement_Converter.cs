/*
 * Moves the VoiceAnnouncement rule set between the field and the radio. Pack wraps the binary
 * value in a byte-array stream. Unpack stores the radio bytes as a Base64 string, with no byte
 * reversal, unlike TTSRULESETUnpackConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.IO;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("VoiceAnnouncement", "TTSRULESET_RULESET", ProductFamily.Tahiti, "07.07.00")]
    public class VoiceAnnouncement_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var dlBinaryField = ConvertTo<IBinaryField>(dlField);
            // The BinValue array is wrapped in a MemoryStream as it stands, keeping the bytes in
            // their original order.
            dlField.CPValue = new ByteArrayValue
            {
                Data = new MemoryStream(dlBinaryField.BinValue)
            };
        }

        public override void UnPack(IField dlField)
        {
            ConvertTo<IBinaryField>(dlField);

            var dlStrField = ConvertTo<IStrField>(dlField);

            var byteValue = dlField.CPValue as ByteArrayValue;

            // A missing or non-byte-array radio value unpacks as an empty string rather than
            // failing.
            if (byteValue == null)
            {
                dlStrField.Value = String.Empty;
                return;
            }

            var byteBuffer = byteValue.Data.ToArray();

            // The bytes 01 02 03 are stored as the string "AQID".
            dlStrField.Value = System.Convert.ToBase64String(byteBuffer);
        }
    }
}
