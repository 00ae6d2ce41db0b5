/*
 * Packs RS_ORGPROGYEAR for BPLUS from position 0 of RS_ORGPROGDATE; no two-character trim is
 * applied, unlike RI_LPGYEAR_Converter.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_ORGPROGYEAR", ProductFamily.BPLUS, Version = "")]
    public class RS_ORGPROGYEAR_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_ORGPROGYEAR_Converter()
            :
            base("RS_ORGPROGDATE", '/', 0)
        { }
    }
}
