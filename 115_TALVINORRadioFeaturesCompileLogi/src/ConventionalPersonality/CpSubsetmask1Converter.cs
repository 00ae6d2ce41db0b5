/*
 * Packs the second dot-separated part of a subnet mask into CP_SUBSETMASK1. A record selected
 * through the sibling CP_DMR3Sites reference supplies the SLIST_SUBSETMASK string. Without a
 * selection, a BaseCpSubsetmaskConverter built from CP_EMERALDSUBNETMASK, '.' and index 1 packs
 * the field.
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
        "CP_SUBSETMASK1",
        ProductFamily.RS_MCD5000)]
    public class CpSubsetmask1Converter : CPIntegerConverter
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
                    dlField.CPValue = Convert.ToInt32(subsetmaskStrings[1], NumberFormatInfo.InvariantInfo);
                }
                catch (Exception ex)
                {
                    // Both a missing part and a non-numeric part end up here, wrapped as
                    // UnexpectedException with the field name, part index and raw mask.
                    throw new LegacyCommonException(
                        CommonErrorCode.UnexpectedException,
                        FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field (SLIST_SUBSETMASK, 1, '.') value '{subsetmaskField.Value}'."),
                        ex);
                }
            }
            else
            {
                // The fallback passes index 1 to match this field's position in the mask.
                new BaseCpSubsetmaskConverter("CP_EMERALDSUBNETMASK", '.', 1)
                    .Pack(dlField);
            }
        }
    }
}
