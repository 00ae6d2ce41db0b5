/*
 * Packs RS_ORGPROGDAY for BPLUS from RS_ORGPROGDATE with separator '/' at position 2, the third
 * name in RS_ORGPROGDATE_Converter's list.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_ORGPROGDAY", ProductFamily.BPLUS, Version = "")]
    public class RS_ORGPROGDAY_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_ORGPROGDAY_Converter()
            :
            base("RS_ORGPROGDATE", '/', 2)
        { }

    }
}
