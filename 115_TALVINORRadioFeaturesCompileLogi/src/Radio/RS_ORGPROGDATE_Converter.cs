/*
 * Joins the five RS_ORGPROG* fields into RS_ORGPROGDATE with '/', for BPLUS only; the list order
 * sets the positions 0 to 4 that the pack-only RS_ORGPROG* converters name. Unlike
 * RI_LPGDATE_Converter, no century prefix is added.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RS_ORGPROGDATE", ProductFamily.BPLUS, Version = "")]
    public class RS_ORGPROGDATE_Converter : ConcatWith_UnpackOnlyConverter<IStrField>
    {
        public RS_ORGPROGDATE_Converter()
            :
            base('/', new string[] {
                    "RS_ORGPROGYEAR",
                    "RS_ORGPROGMONTH",
                    "RS_ORGPROGDAY",
                    "RS_ORGPROGHOUR",
                    "RS_ORGPROGMINUTES" })
        { }
    }
}
