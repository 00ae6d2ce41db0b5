/*
 * One class serves two families: for BPLUS it packs RI_LPGDAY and for PHOENIX it packs RAI_LPDD,
 * both from RI_LPGDATE with separator '/' at position 2.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RI_LPGDAY", ProductFamily.BPLUS, Version = "")]
    [BLValueConverter("Radios", "RAI_LPDD", ProductFamily.PHOENIX, Version = "")]
    public class RI_LPGDAY_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 2 matches the third name in both RI_LPGDATE lists.
        /// </summary>
        public RI_LPGDAY_Converter()
            :
            base("RI_LPGDATE", '/', 2)
        { }

    }
}
