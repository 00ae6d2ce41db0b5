using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Provides helper functions for obtaining information relevant to the packing of
    /// a BCHSR subfield.
    /// </summary>
    [BLValueConverter("MDCSystems", "MDCSYS_GRPID", ProductFamily.SMART_PTT)]
    public class BCHSRConverter : AbstractBLValueConverter
	{
		#region IBLValueConverter Members

        /// <summary>
        /// Packs the hexadecimal group ID text into a number shifted into the upper bits, leaving
        /// the low four bits zero.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IStrField>(dlField);
            // Convert field to number + ZERO
            long value = Convert.ToInt64(field.Value, 16);

            // Example: group ID "1A3" is 419, and shifting left by 4 packs it as 6704 (0x1A30).
            field.CPValue = (value << 4); //Shift Left for 4 bits
        }

		/// <summary>
		/// Converts the packed value back to the hexadecimal group ID.
		/// </summary>
		/// <param name="dlField">group ID field</param>
		public override void UnPack(IField dlField)
        {
			IStrField field = ConvertTo<IStrField>(dlField);
			
            // Dividing by 16 drops the low four bits that Pack left zero, so 6704 turns back into
            // "1A3" in upper case.
            string GRPID = Convert.ToString(Convert.ToInt64(field.CPValue, NumberFormatInfo.InvariantInfo) / 16, 16).ToUpperInvariant();

			// Pads with leading zeros up to the field's maximum length, so "1A3" with a length of
			// 5 becomes "001A3".
			field.Value = CompileUtility.PadLeftWithZero(GRPID, field.MaxLength);
		}

		#endregion

	}
}
