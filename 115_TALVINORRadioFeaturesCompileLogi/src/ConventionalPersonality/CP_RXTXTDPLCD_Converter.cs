/*
 * Stores the CP_RXDPLCD and CP_TXTDPLCD code strings as octal numbers. Pack parses the text as
 * base 8, and unpack writes the number back as octal digits zero-padded to the field's maximum
 * length.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_RXDPLCD", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_APX1500, "")]
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_TXTDPLCD", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_APX1500, "")]
    internal class CP_RXTXTDPLCD_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField newValField = base.ConvertTo<IStrField>(dlField);
            // For example, "023" packs as 19; a digit 8 or 9 makes Convert.ToInt32 throw
            // FormatException.
            newValField.CPValue = Convert.ToInt32(newValField.Value, 8);
        }

        public override void UnPack(IField dlField)
        {
            IStrField newField = base.ConvertTo<IStrField>(dlField);
            // For example, CP value 19 becomes "23", padded to "023" when MaxLength is 3.
            newField.Value = Convert.ToString(Convert.ToUInt32(newField.CPValue, NumberFormatInfo.InvariantInfo), 8).PadLeft(newField.MaxLength, '0');
        }
    }
}
