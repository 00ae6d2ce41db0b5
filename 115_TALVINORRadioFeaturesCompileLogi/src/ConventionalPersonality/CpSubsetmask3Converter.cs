/*
 * Packs the fourth and last dot-separated part of a subnet mask into CP_SUBSETMASK3. When a DMR3
 * site is selected in the sibling CP_DMR3Sites reference, its SLIST_SUBSETMASK string is split on
 * '.' and part 3 is parsed. Otherwise a BaseCpSubsetmaskConverter for CP_EMERALDSUBNETMASK with
 * '.' and index 3 packs the field.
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
        "CP_SUBSETMASK3",
        ProductFamily.RS_MCD5000)]
    public class CpSubsetmask3Converter : CPIntegerConverter 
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
                    // A mask with fewer than four parts throws IndexOutOfRangeException here,
                    // which the catch below wraps.
                    dlField.CPValue = Convert.ToInt32(subsetmaskStrings[3], NumberFormatInfo.InvariantInfo);
                }
                catch (Exception ex)
                {
                    // The message names the field and quotes the raw SLIST_SUBSETMASK value, so a
                    // malformed site mask can be traced.
                    throw new LegacyCommonException(
                        CommonErrorCode.UnexpectedException,
                        FormattableString.Invariant($"[{dlField?.FullName}] Cannot parse source field (SLIST_SUBSETMASK, 3, '.') value '{subsetmaskField.Value}'."),
                        ex);
                }
            }
            else
            {
                // Index 3 matches this field's position as the last of the four parts.
                new BaseCpSubsetmaskConverter("CP_EMERALDSUBNETMASK", '.', 3)
                    .Pack(dlField);
            }
        }
    }
}
