/*
 * Converts TTSRULESET_RULESET in the VoiceAnnouncement table: Pack wraps the binary bytes in their
 * given order in a MemoryStream inside a ByteArrayValue, and UnPack turns those bytes into a
 * Base64 string.
 */
using System;
using System.IO;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VoiceAnnouncement
{
    [BLValueConverter("VoiceAnnouncement", "TTSRULESET_RULESET", ProductFamily.MOTOTRBO_3, "07.07.00")]
    [BLValueConverter("VoiceAnnouncement", "TTSRULESET_RULESET", ProductFamily.VIRTUAL, "")]
    public class VoiceAnnouncementConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IBinaryField fieldThis = dlField.Cast<IBinaryField>();
            dlField.CPValue = new ByteArrayValue { Data = new MemoryStream(fieldThis.BinValue) };
        }

        public override void UnPack(IField dlField)
        {
            IStrField fieldThis = dlField.Cast<IStrField>();
            ByteArrayValue arrayVals = fieldThis.CPValue as ByteArrayValue;
            // A missing CPValue, or one that is not a ByteArrayValue, unpacks to an empty string.
            if (arrayVals == null)
            {
                fieldThis.Value = string.Empty;
                return;
            }

            var results = arrayVals.Data.ToArray();
            // Bytes [1, 2, 3] become "AQID".
            fieldThis.Value = Convert.ToBase64String(results);
        }
    }
}
