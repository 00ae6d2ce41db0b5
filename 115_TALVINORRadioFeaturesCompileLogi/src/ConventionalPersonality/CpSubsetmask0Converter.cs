/*
 * Packs one integer part of a dot-separated subnet mask into CP_SUBSETMASK0, taking part 0. When
 * the sibling CP_DMR3Sites reference has a selected record, the part comes from that record's
 * SLIST_SUBSETMASK string. Otherwise the work goes to a BaseCpSubsetmaskConverter built from
 * CP_EMERALDSUBNETMASK, the '.' separator and index 0.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_SUBSETMASK0",
        ProductFamily.RS_MCD5000)]
    public class CpSubsetmask0Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            // The result is null when GetSibling returns null or the reference has no selected
            // record, and either case takes the fallback branch.
            IRecord dmr3SiteSelRecord = dlField.GetSibling<IRefField>("CP_DMR3Sites")?.SelRecord;
            if (dmr3SiteSelRecord != null)
            {
                IStrField subsetmaskField = dmr3SiteSelRecord.GetFieldNotNull<IStrField>("SLIST_SUBSETMASK");
                string[] subsetmaskStrings = subsetmaskField.Value.Split('.');
                try
                {
                    dlField.CPValue = Convert.ToInt32(subsetmaskStrings[0], NumberFormatInfo.InvariantInfo);
                }
                catch (Exception ex)
                {
                    // A non-numeric or out-of-range part makes Convert.ToInt32 throw, and the
                    // wrapped error carries the field name and the raw mask text.
                    throw new LegacyCommonException(
                        CommonErrorCode.UnexpectedException,
                        FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field (SLIST_SUBSETMASK, 0, '.') value '{subsetmaskField.Value}'."),
                        ex);
                }
            }
            else
            {
                // Without a selected DMR3 site, the part is taken from the sibling
                // CP_EMERALDSUBNETMASK instead.
                new BaseCpSubsetmaskConverter("CP_EMERALDSUBNETMASK", '.', 0)
                    .Pack(dlField);
            }
        }
    }
}
