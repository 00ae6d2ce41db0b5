/*
 * Packs RS_ORGPROGHOUR for BPLUS from RS_ORGPROGDATE with separator '/' at position 3, the fourth
 * name in RS_ORGPROGDATE_Converter's list.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_ORGPROGHOUR", ProductFamily.BPLUS, Version = "")]
    public class RS_ORGPROGHOUR_Converter : ConcatWith_PackOnlyConverter<IStrField>
    {
        public RS_ORGPROGHOUR_Converter()
            :
            base("RS_ORGPROGDATE", '/', 3)
        { }
    }
}
