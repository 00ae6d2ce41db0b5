/*
 * Packs RS_ORGPROGMINUTES for BPLUS from RS_ORGPROGDATE with separator '/' at position 4, the last
 * name in RS_ORGPROGDATE_Converter's list.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_ORGPROGMINUTES", ProductFamily.BPLUS, Version = "")]
    public class RS_ORGPROGMINUTES_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_ORGPROGMINUTES_Converter()
            :
            base("RS_ORGPROGDATE", '/', 4)
        { }
    }
}
