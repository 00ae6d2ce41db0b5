/*
 * Fills the manual-time month field only when packing: it parses the sibling date string
 * RC_VIRTUALMANUALUTCDATE and writes its month as text into this field's CP value. Unpacking does
 * nothing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_MANUALTIMEMONTH", ProductFamily.APEX, "21.10.00")]
    internal class DateStringToBCDMonthConverter
        : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // The sibling string is parsed with the invariant culture. A string that cannot be
            // parsed throws FormatException, and the CP value is not set.
            DateTime date = Convert.ToDateTime(dlField.GetSiblingNotNull<IStrField>("RC_VIRTUALMANUALUTCDATE").Value, CultureInfo.InvariantCulture);
            dlField.Cast<IStrField>().CPValue = date.ToString(DateTimeConstants.MonthWithLeadZero, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This is left empty, so unpacking never derives a GUI value for this field from the radio
        /// data.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }
}
