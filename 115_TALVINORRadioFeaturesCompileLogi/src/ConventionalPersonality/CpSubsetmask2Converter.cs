/*
 * Packs the third dot-separated part of a subnet mask into CP_SUBSETMASK2. The part is read from
 * SLIST_SUBSETMASK of the DMR3 site selected in the sibling CP_DMR3Sites reference. With no site
 * selected, a BaseCpSubsetmaskConverter over CP_EMERALDSUBNETMASK with '.' and index 2 packs the
 * field.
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
        "CP_SUBSETMASK2",
        ProductFamily.RS_MCD5000)]
    public class CpSubsetmask2Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord dmr3SiteSelRecord = dlField.GetSibling<IRefField>("CP_DMR3Sites")?.SelRecord;
            if (dmr3SiteSelRecord != null)
            {
                IStrField subsetmaskField = dmr3SiteSelRecord.GetFieldNotNull<IStrField>("SLIST_SUBSETMASK");
                string[] subsetmaskStrings = subsetmaskField.Value.Split('.');
                try
                {
                    dlField.CPValue = Convert.ToInt32(subsetmaskStrings[2], NumberFormatInfo.InvariantInfo);
                }
                catch (Exception ex)
                {
                    // Index and parse failures both end up here, reported with the field name and
                    // the unparsed mask.
                    throw new LegacyCommonException(
                        CommonErrorCode.UnexpectedException,
                        FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field (SLIST_SUBSETMASK, 2, '.') value '{subsetmaskField.Value}'."),
                        ex);
                }
            }
            else
            {
                // Index 2 keeps the fallback aligned with this field's position among the four
                // CP_SUBSETMASK fields.
                new BaseCpSubsetmaskConverter("CP_EMERALDSUBNETMASK", '.', 2)
                    .Pack(dlField);
            }
        }
    }
}
