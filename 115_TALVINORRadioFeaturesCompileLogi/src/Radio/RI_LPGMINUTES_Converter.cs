/*
 * One class serves two families: for BPLUS it packs RI_LPGMINUTES and for PHOENIX it packs
 * RAI_LPDMIN, both from RI_LPGDATE with separator '/' at position 4.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RI_LPGMINUTES", ProductFamily.BPLUS, Version = "")]
    [BLValueConverter("Radios", "RAI_LPDMIN", ProductFamily.PHOENIX, Version = "")]
    public class RI_LPGMINUTES_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// Index 4 matches the fifth and last name in both RI_LPGDATE lists.
        /// </summary>
        public RI_LPGMINUTES_Converter()
            :
            base("RI_LPGDATE", '/', 4)
        { }

    }
}
