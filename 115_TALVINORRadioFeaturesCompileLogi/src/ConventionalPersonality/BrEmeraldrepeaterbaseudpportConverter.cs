using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL Value converter for DMR repeaters base UDP port: BR_EMERALDREPEATERBASEUDPPORT.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEUDPPORT", ProductFamily.PCR | ProductFamily.PCR5_0, "")]
    public class BrEmeraldrepeaterbaseudpportConverter : CPIntegerConverter
    {
        /// <summary>
        /// Copy data from DMR repeaters to this BR_EMERALDREPEATERBASEUDPPORT field.
        /// </summary>
        /// <param name="dlField">BR_EMERALDREPEATERBASEUDPPORT field.</param>
        public override void Pack(IField dlField)
        {
            // A referenced DMR site's SLIST_BASEUPDPORT overrides this field's own value. Without
            // a site, the field's own value is packed.
            var selRec = dlField.GetSibling<IRefField>("CP_DMR3Sites")?.SelRecord;
            if (selRec != null)
            {
                var sourceField = selRec.GetFieldNotNull<IIntegerField>("SLIST_BASEUDPPORT");   // This should not be null.
                dlField.CPValue = sourceField.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
