using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MDCSystems
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]88518
    * [CMP_ID]87572
    * *************************************
    * Convert String field value into BTM field value
    * <MATRIX_CP_COMMAND>
    * */
    [BLValueConverter("MDCSystems", "MDCSYS_PRMID", (ProductFamily.Vega|ProductFamily.Limitation), "")]
    public class PrimaryMDCIDConverterMatrix : AbstractBLValueConverter
    {
        /// <summary>
        /// The radio-wide toggle replaces this field with the radio's primary MDC ID before the
        /// string is packed unchanged.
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
            // pack the string field value as is
            strField.CPValue = strField.Value;
        }

        /// <summary>
        /// Unpack does not reverse the radio-wide copy; it only restores the stored string.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField.Cast<IStrField>();
            // The CP value is turned into a string and left-padded with zeros to MaxLength, so a
            // short stored value such as "12" returns with leading zeros.
            strField.Value = CompileUtility.PadLeftWithZero(strField.CPValue.ToString(), (strField.MaxLength));
        }
    }
}
