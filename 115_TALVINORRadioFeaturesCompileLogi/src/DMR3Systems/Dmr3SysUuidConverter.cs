/*
 * Packs DMR3SYS_UUID as the owning record's UUID string with the hyphens removed, so "ab-cd"
 * becomes "abcd". A field whose parent is not a record falls back to the base string packing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Convert DMR3SYS_UUID value.
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_UUID", ProductFamily.DMR, "")]
    public class Dmr3SysUuidConverter : CPStringConverter
    {
        /// <summary>
        /// Pack Back
        /// </summary>
        /// <param name="dlField">INode dlField</param>
        public override void Pack(IField dlField)
        {
            IRecord record = dlField.Parent as IRecord;

            if (record != null)
            {
                // Replace removes every occurrence of "-", not only the first.
                dlField.CPValue = record.UUID.Replace("-", "");
            }
            else
            {
                base.Pack(dlField);
            }
        }

    }
}
