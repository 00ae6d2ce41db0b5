/*
 * Packs the MNISADV_UNCONFIRMED_DATA_CALL boolean into the codeplug inverted, so the stored bit
 * holds the opposite of the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISAdvanced
{
    /* [CMI_LVL_IMPL_VALUECONV]
     * [STORY_ID]57076
     * [CMP_ID]9096
     * *************************************
     * SingleBitPackConverter: NoUnconfirmedDataCall
     * XPR7350E = ~DisableUnconfirmedDataCall
     * 
     * <MATRIX_CP_COMMAND>
     * */
    [BLValueConverter("MNISAdvanced", "MNISADV_UNCONFIRMED_DATA_CALL", (ProductFamily)1536, "")]
    public class MnisadvUnconfirmedDataCallConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Writes only the field's own CPValue and reads no sibling fields.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IBoolField field = dlField.Cast<IBoolField>();
            // For example, a Value of true packs CPValue false, and a Value of false packs CPValue
            // true.
            field.CPValue = !field.Value;//NoUnconfirmedDataCall
        }
        public override void UnPack(IField dlField)
        {
            throw new System.NotImplementedException();
        }
    }
}
