/*
 * Packs S5DECODER_S3GRPEN_PART2 with bits 12 to 19 of the sibling S5DECODER_S3GRPEN GUI value,
 * using the protected Pack of GroupSequencePackOnlyConverter. Groupsequence3Converter recombines
 * both parts on unpack. Two attributes register it for two product families.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence
{
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_S3GRPEN_PART2",
                      (ProductFamily)132,
                      "07.07.00")]
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_S3GRPEN_PART2",
                      (ProductFamily)8192,
                      "")]
    public class Groupsequence32Packonlyconverter : GroupSequencePackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = dlField.Cast<IIntegerField>();
            base.Pack(field, "S5DECODER_S3GRPEN");
        }
    }
}
