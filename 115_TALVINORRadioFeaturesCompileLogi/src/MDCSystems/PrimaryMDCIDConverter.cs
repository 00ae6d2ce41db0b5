using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MDCSystems
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]57035
    * [CMP_ID]9096
    * *************************************
    * Convert hexadecimal field value into decimal field value
    * <MATRIX_CP_COMMAND>
    * */
    [BLValueConverter("MDCSystems", "MDCSYS_PRMID", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324, "")]
    public class PrimaryMDCIDConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// When the radio-wide toggle is set, the radio's primary MDC ID overwrites this field
        /// before packing, so the user's own value is replaced.
        /// </summary>
        public override void Pack(IField dlField)
        {
            bool randTLogicalID = dlField.GetSiblingNotNull<IBoolField>("MDCSYS_TOGGLE_RADIO_WIDE_ID").Value;
            IStrField strField = dlField.Cast<IStrField>();
            if (randTLogicalID)
            {
                // get the PDT id value from Radio feature RADIO_PRIMARY_MDC_ID and assign to MDCSYS_PRMID
                strField.Value = dlField.GetFirstRecordOfTopLevel("Radios").GetChildNotNull<IStrField>("RADIO_PRIMARY_MDC_ID").Value;
            }
            // convert string hexadecimal value to long integer value
            strField.CPValue = Convert.ToInt64(strField.Value, 16);
        }

        /// <summary>
        /// Example: a CP value of 4095 unpacks to "FFF", left-padded with zeros to the field's
        /// MaxLength.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IStrField strField=dlField.Cast<IStrField>();
            // convert long integer value to string hexadecimal value
            String hexValue = Convert.ToString(Convert.ToInt64(strField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo), 16).ToUpperInvariant();
            // Padding to MaxLength keeps leading zeros that the hex conversion drops.
            strField.Value = CompileUtility.PadLeftWithZero(hexValue, (strField.MaxLength));
        }
    }
}
