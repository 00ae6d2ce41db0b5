/*
 * Packs DMR3SYS_TIMESTAMP as a hex string of the owning record's Timestamp bytes, made by
 * SharedUtility.Utility.ConvertByteArrayToHexString. When the field's parent is not a record, the
 * ordinary string packing of CPStringConverter is used instead.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Convert DMR3SYS_TIMESTAMP value.
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_TIMESTAMP", ProductFamily.DMR, "")]
    public class Dmr3SysTimestampConverter : CPStringConverter
    {
        /// <summary>
        /// Pack Back
        /// </summary>
        /// <param name="dlField">INode dlField</param>
        public override void Pack(IField dlField)
        {
            // The as-cast yields null for a parent of any other type, which selects the fallback
            // branch.
            IRecord record = dlField.Parent as IRecord;

            if (record != null)
            {
                dlField.CPValue = SharedUtility.Utility.ConvertByteArrayToHexString(record.Timestamp);
            }
            else
            {
                base.Pack(dlField);
            }
        }

    }
}
