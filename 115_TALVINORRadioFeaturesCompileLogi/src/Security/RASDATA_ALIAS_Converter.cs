/*
 * Unpacks the RAS alias by copying the CPValue of its sibling BR_RASALIAS, converted to a string
 * with invariant culture, into this field's Value. The class defines no Pack of its own.
 */
using System;
using System.Globalization;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    /// <summary>
    /// BL value converter for RAS alias
    /// </summary>
    [BLValueConverter("RASKeys", "RASDATA_RASALIAS", ProductFamily.MTM700, "")]
    internal class RASDATA_ALIAS_Converter:UnpackOnlyConverter
    {
        public override void UnPack(IField field)
        {
            ((IStrField)field).Value = Convert.ToString
                ((((INode)field).GetSibling("BR_RASALIAS") as IStrField).CPValue, NumberFormatInfo.InvariantInfo);
        }
    }
}
