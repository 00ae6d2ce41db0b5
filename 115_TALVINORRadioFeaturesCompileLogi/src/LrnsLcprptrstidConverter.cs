using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// LRNS_LCPRPTRSTID Value converter.
    /// </summary>
    [BLValueConverter("SitesListItems", "LRNS_LCPRPTRSTID", ProductFamily.R2K, "")]
    public class LrnsLcprptrstidConverter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            var intField = dlField.Cast<IIntegerField>();
            // RecNum is zero-based here and the stored value is one-based, so record 0 packs as 1.
            intField.CPValue = intField.Parent.Cast<IRecord>().RecNum + 1;
        }

    }
}
