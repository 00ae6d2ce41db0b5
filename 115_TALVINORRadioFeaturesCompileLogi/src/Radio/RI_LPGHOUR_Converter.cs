/*
 * One class serves two families: for BPLUS it packs RI_LPGHOUR and for PHOENIX it packs RAI_LPDH,
 * both from RI_LPGDATE with separator '/' at position 3.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RI_LPGHOUR", ProductFamily.BPLUS, Version = "")]
    [BLValueConverter("Radios", "RAI_LPDH", ProductFamily.PHOENIX, Version = "")]
    public class RI_LPGHOUR_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 3 matches the fourth name in both RI_LPGDATE lists.
        /// </summary>
        public RI_LPGHOUR_Converter()
            :
            base("RI_LPGDATE", '/', 3)
        { }

    }
}
