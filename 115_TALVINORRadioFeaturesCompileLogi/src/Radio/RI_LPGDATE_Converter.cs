/*
 * Builds RI_LPGDATE from five separate fields joined with '/', with one converter per product
 * family. The BPLUS class reads the RI_LPG* fields and, after the base unpack, prepends the
 * current century's leading digits. The PHOENIX class reads the RAI_LPD* fields and adds nothing.
 * In each class the order of names sets the position that the pack-only converters in the sibling
 * files pass as their index.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RI_LPGDATE", ProductFamily.BPLUS, Version = "")]
    public class RI_LPGDATE_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RI_LPGDATE_Converter()
            : 
            base('/', new string[] {
                    "RI_LPGYEAR",
                    "RI_LPGMONTH",
                    "RI_LPGDAY",
                    "RI_LPGHOUR",
                    "RI_LPGMINUTES" })
        { }
        
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
            IStrField dlFieldConverted = ConvertTo<IStrField>(dlField);
            // With a current year of 2031, 2031 / 100 * 100 = 2000, giving "2000"; dropping the
            // last two characters leaves "20", so a value "31/05/..." becomes "2031/05/...". The
            // base unpack must run first so the prefix lands on the joined value.
            string _currentCentury = (DateTime.Now.Year / 100 * 100).ToString(NumberFormatInfo.InvariantInfo);
            _currentCentury = _currentCentury.Substring(0, _currentCentury.Length - 2);
            dlFieldConverted.Value = _currentCentury + dlFieldConverted.Value;
        }
    }
    /// <summary>
    /// There is no override here, so the joined value keeps whatever year text the RAI_LPDY field
    /// holds.
    /// </summary>
    [BLValueConverter("Radios", "RI_LPGDATE", ProductFamily.PHOENIX, Version = "")]
    public class RI_LPGDATE_Pho_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RI_LPGDATE_Pho_Converter()
            :
            base('/', new string[] {
                    "RAI_LPDY",
                    "RAI_LPDM",
                    "RAI_LPDD",
                    "RAI_LPDH",
                    "RAI_LPDMIN" })
        { }


    }
}
