using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Unpack converter to unpack the standard (non-virtual) Hangtime threshold, and 
    /// store it on the virtual Hangtime threshold field, 
    /// which is still in CPS-only format(value only).
    /// This way, all the field and children field 
    /// properties are unpacked properly.
    /// This converter should be attached to Standard Hangtime threshold field.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_NGAFSHANGTIMETHRESHOLDSTANDARD",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CPS, "24.22.00")]
    public class StandardHangtimeThresholdConverter : UnpackOnlyConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Copies the virtual threshold's CP value into this field, so the standard field is
        /// unpacked from it.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            //Get virtual hangtime threshold, 
            INumericField sibling = dlField.GetSiblingNotNull<INumericField>("RC_NGAFSHANGTIMETHRESHOLD");
            dlField.Cast<INumericField>().SetFieldInternalValue(sibling.CPValue);
        }
        #endregion
    }
}
