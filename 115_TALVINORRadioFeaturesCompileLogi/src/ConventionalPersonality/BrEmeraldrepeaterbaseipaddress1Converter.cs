using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL Value converter for second octet separated from IP address moved from DMR repeaters: BR_EMERALDREPEATERBASEIPADDRESS1.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "BR_EMERALDREPEATERBASEIPADDRESS1", ProductFamily.PCR | ProductFamily.PCR5_0, "")]
    public class BrEmeraldrepeaterbaseipaddress1Converter : CPIntegerConverter
    {
        /// <summary>
        /// Copy data from DMR repeaters to this BR_EMERALDREPEATERBASEIPADDRESS1 field.
        /// </summary>
        /// <param name="dlField">BR_EMERALDREPEATERBASEIPADDRESS1 field.</param>
        /// <exception cref="LegacyCommonException">If source IP address value cannot be parsed as expected.</exception>
        public override void Pack(IField dlField)
        {
            // When a DMR site is referenced, the octet comes from that site's SLIST_BASEIP.
            // Otherwise it is taken from this record's own BR_EMERALDREPEATERBASEIPADDRESS.
            var selRec = dlField.GetSibling<IRefField>("CP_DMR3Sites")?.SelRecord;
            if (selRec != null)
            {
                var sourceIpField = selRec.GetFieldNotNull<IStrField>("SLIST_BASEIP");   // This should not be null.
                string[] sourceParts = sourceIpField.Value.Split('.');
                try
                {
                    // An address with fewer than two parts, or non-numeric text, throws here. The
                    // catch below rethrows it with the field name and the source value.
                    dlField.CPValue = Convert.ToInt32(sourceParts[1], NumberFormatInfo.InvariantInfo);
                }
                catch (Exception ex)
                {
                    throw new LegacyCommonException(CommonErrorCode.Undefined, FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field (SLIST_BASEIP, 1, '.') value '{sourceIpField.Value}'."), ex);
                }
            }
            else
            {
                // Let's call base Pack method to pack in base BR_EMERALDREPEATERBASEIPADDRESS field octets.
                new BaseBrEmeraldrepeaterbaseipaddressConverter("BR_EMERALDREPEATERBASEIPADDRESS", '.', 1).Pack(dlField);
            }
        }
    }
}
