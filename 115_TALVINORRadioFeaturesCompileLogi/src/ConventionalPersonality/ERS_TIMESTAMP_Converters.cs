/*
 * Packs the DMR3 system selected by the parent record's CP_DMR3SYSTEM reference as a hex string of
 * that record's Timestamp bytes. When no system is selected, the base string converter packs the
 * field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "ERS_TIMESTAMP", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1)]
    [BLValueConverter("ConventionalPersonality", "ERS_TIMESTAMP", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_MOTOTRBOR1Plus2)]
    public class ERS_TIMESTAMP_Converters : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refField = (dlField.Parent as IRecord).GetField("CP_DMR3SYSTEM") as IRefField;
            IRecord record = refField.SelRecord;
            if (refField.SelRecord != null)
            {
                dlField.CPValue = SharedUtility.Utility.ConvertByteArrayToHexString(record.Timestamp);
            }
            else
            {
                // Reached only when the CP_DMR3SYSTEM reference has no selected record.
                base.Pack(dlField);
            }
        }
    }
}
