using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// JTSO_ACTSTSNUM Value converter.
    /// </summary>
    [BLValueConverter("JobTicketsListItems", "JTSO_ACTSTSNUM", ProductFamily.R2_SEC, "")]
    public class RcdIndexConverter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            var intField = dlField.Cast<IIntegerField>();
            // The stored status number is the record's zero-based RecNum plus one.
            intField.CPValue = intField.Parent.Cast<IRecord>().RecNum + 1;
        }
    }
}
