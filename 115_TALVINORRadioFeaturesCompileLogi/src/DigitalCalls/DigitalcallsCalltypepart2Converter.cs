/*
 * Packs DU_CALLTYPEPART2 as the bits of the DU_CALLTYPE list's codeplug value above the low three,
 * so 13 >> 3 = 1, and any value below 8 packs as 0. UnPack does nothing, because
 * DigitalcallsCalltypeWithpart2Converter reads this field's CPValue directly.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DigitalCalls
{
    [BLValueConverter("DigitalCalls", "DU_CALLTYPEPART2", ProductFamily.DMR3 | ProductFamily.LTR | ProductFamily.Wolverine | ProductFamily.MNISManagedRadio | ProductFamily.CNISManagedRadio, "10.00.00")]
    public class DigitalcallsCalltypepart2Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            var valueField = dlField.Cast<IIntegerField>();
            var callTypeField = dlField.GetSiblingNotNull<IListField>("DU_CALLTYPE");

            // Uses the sibling's mapped value, not this field's own Value.
            valueField.CPValue = callTypeField.ValueChoiceMap.FindCPValueByStringValue(callTypeField.Value) >> 3;
        }

        public override void UnPack(IField dlField)
        {
            // Currently there is no situations where UnPacking refer to this field.
        }
    }
}
