/*
 * Unpacks the six TETRA call-button key-up fields as references, but only on SELECT5 channels. On
 * any other channel type, reported by GetChannelType on the parent, each field is set to the NONE
 * key and its stored CP value is ignored. Packing is inherited from the reference converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON1KEYUPTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON2KEYUPTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON3KEYUPTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON4KEYUPTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON5KEYUPTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_CALLBUTTON6KEYUPTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    public class Call_Converter : BLRefFieldConverter
    {
        public override void UnPack(IField dlField)
        {
            string chType = dlField.Parent.GetChannelType();
            IRefField refField = dlField as IRefField;
            // The NONE key comes from the first button's list even when the field belongs to
            // buttons 2 to 6.
            if (chType != CP_PERSTYPE_Lov.SELECT5.Key)
            {
                refField.Value = CP_CALLBUTTON1KEYUPTEL_Lov.NONE.Key;
                return;
            }
            // Only SELECT5 channels reach this line, and the reference is resolved from the
            // field's own raw CPValue.
            base.Unpack(refField, refField.CPValue);
        }
    }
}
