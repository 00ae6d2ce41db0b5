/*
 * Unpacks three TETRA reference fields only on SELECT5 channels. On any other channel type the
 * field is reset to its DefaultOriginal value instead of resolving the stored CP value. Packing is
 * inherited from the reference converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_PTTKEYUPTELITEM", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_REPEATERACCESSANDRADIOIDTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    [BLValueConverter("ConventionalPersonality", "CP_RADIOIDTEL", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA)]
    public class PTTKeyupEncode_Converter : BLRefFieldConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField refField = dlField as IRefField;
            string chType = dlField.Parent.GetChannelType();
            if (chType != CP_PERSTYPE_Lov.SELECT5.Key)
            {
                // Unlike Call_Converter, this resets each field to its own default rather than to
                // one fixed NONE key.
                refField.Value = refField.DefaultOriginal;
                return;
            }
            base.Unpack(refField, refField.CPValue);
        }
    }
}
