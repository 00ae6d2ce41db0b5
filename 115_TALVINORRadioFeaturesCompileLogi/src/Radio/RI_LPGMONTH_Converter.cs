/*
 * One class serves two families: for BPLUS it packs RI_LPGMONTH and for PHOENIX it packs RAI_LPDM,
 * both taken from RI_LPGDATE with separator '/' at position 1.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RI_LPGMONTH", ProductFamily.BPLUS, Version = "")]
    [BLValueConverter("Radios", "RAI_LPDM", ProductFamily.PHOENIX, Version = "")]
    public class RI_LPGMONTH_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 1 matches the second name in both RI_LPGDATE lists.
        /// </summary>
        public RI_LPGMONTH_Converter()
            :
            base("RI_LPGDATE", '/', 1)
        { }

    }
}
