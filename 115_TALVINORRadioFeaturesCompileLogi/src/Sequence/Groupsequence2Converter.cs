/*
 * Unpacks S5DECODER_S2GRPEN by joining two CP values through GroupSequenceConverter.Unpack. The
 * low 12 bits come from this field's own CP value, and the PART2 sibling, packed by
 * Groupsequence22Packonlyconverter, gives the bits above. Pack is the inherited low-12-bit mask.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence
{
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_S2GRPEN",
                      (ProductFamily)132,
                      "07.07.00")]
    [BLValueConverter("DecoderDefinitions",
                      "S5DECODER_S2GRPEN",
                      (ProductFamily)8192,
                      "")]
    public class Groupsequence2Converter : GroupSequenceConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField field = dlField.Cast<IIntegerField>();
            base.Unpack(field,
                        "S5DECODER_S2GRPEN",
                        "S5DECODER_S2GRPEN_PART2");
        }
    }
}
