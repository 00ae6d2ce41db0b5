/*
 * CP_USELD converter for the ChargingContactsRadio and PortableOriginal families at their listed
 * versions. Pack first forces OFF when the sibling CP_SFRENABLE is SFR_ENHANCED, and otherwise
 * applies the shared base rules; UnPack uses the base decoding unchanged.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_USELD", ProductFamily.ChargingContactsRadio, "11.00.00")]
    [BLValueConverter("ConventionalPersonality", "CP_USELD", ProductFamily.PortableOriginal, "08.03.00")]
    public class CP_USELD_ParOrParlgt_Converter : CP_USELD_Base_Converter
    {
        public override void Pack(IField dlField)
        {
            IListField useLDField = ConvertTo<IListField>(dlField);
            IListField sfrEnableField = dlField.GetSibling("CP_SFRENABLE") as IListField;
            // A missing CP_SFRENABLE sibling is treated like any non-enhanced value and falls
            // through to the base rules.
            if ((sfrEnableField != null) && sfrEnableField.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                Pack(useLDField, CP_USELD_Lov.OFF.Key);
            }
            else
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }
}
