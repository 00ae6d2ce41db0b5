/*
 * Base for pack-only PART2 fields. The protected Pack stores bits 12 to 19 of a sibling's GUI
 * value as this field's CP value.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence
{
    public class GroupSequencePackOnlyConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // do nothing
        }

        protected void Pack(IIntegerField dlField,
                            string pSequencePart1)
        {
            IIntegerField sibling1 = dlField.GetSiblingNotNull<IIntegerField>(pSequencePart1);
            // For example, 0x12345 masked with 0xFF000 gives 0x12000, which shifts down to 0x12.
            dlField.CPValue = ((sibling1.Value & 1044480) >> 12);
        }
    }
}
