/*
 * Fills the ALSF_INDX field of ActionListItems records during packing only, so unpacking leaves
 * the field untouched.
 */
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("ActionListItems", "ALSF_INDX", ProductFamily.APX | ProductFamily.PCR_SUBSCRIBER | ProductFamily.PCR_FLEXCODE)]
    public class AlsfIndxConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {

            IIntegerField field = dlField.Cast<IIntegerField>();
            // The value comes from the record that holds the field, not from the field itself: a
            // field in record 5 packs as 5.
            field.CPValue = field.Parent.Cast<IRecord>().RecNum;
        }
    }
}
