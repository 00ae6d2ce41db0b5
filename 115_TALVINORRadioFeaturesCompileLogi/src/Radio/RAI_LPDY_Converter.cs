/*
 * Registers, for PHOENIX only, a pack-only converter that links RAI_LPDY to RI_LPGDATE with
 * separator '/' and position 0, the first name in RI_LPGDATE_Pho_Converter's list.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RAI_LPDY", ProductFamily.PHOENIX, Version = "")]
    public class RAI_LPDY_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        /// <summary>
        /// No Pack override trims the year here, unlike RI_LPGYEAR_Converter for BPLUS.
        /// </summary>
        public RAI_LPDY_Converter()
            :
            base("RI_LPGDATE", '/', 0)
        { }

    }
}
