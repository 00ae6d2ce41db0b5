/*
 * Packs RI_LPGYEAR for BPLUS from position 0 of RI_LPGDATE, then cuts the result to two
 * characters.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RI_LPGYEAR", ProductFamily.BPLUS, Version = "")]
    public class RI_LPGYEAR_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RI_LPGYEAR_Converter()
            :
            base("RI_LPGDATE", '/', 0)
        { }

        /// <summary>
        /// This runs after base.Pack. CPValue must then be a string of at least four characters,
        /// and Substring(2, 2) keeps the third and fourth, so "2031" becomes "31". This drops the
        /// century prefix that RI_LPGDATE_Converter.UnPack adds.
        /// </summary>
        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
            IStrField dlFieldConverted = ConvertTo<IStrField>(dlField);
            dlFieldConverted.CPValue = (dlFieldConverted.CPValue as string).Substring(2, 2);
        }

    }
}
