/*
 * Fills the manual-time year field only when packing: it parses the same sibling date string
 * RC_VIRTUALMANUALUTCDATE and writes its year as text into the CP value. The year uses the
 * two-digit format constant.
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
    [BLValueConverter("GeneralSettings", "RC_MANUALTIMEYEAR", ProductFamily.APEX, "21.10.00")]
    internal class DateStringToBCDYearConverter
        : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // Parsing uses the invariant culture, so the date string must be in a form that
            // culture accepts, or FormatException is thrown.
            DateTime date = Convert.ToDateTime(dlField.GetSiblingNotNull<IStrField>("RC_VIRTUALMANUALUTCDATE").Value, CultureInfo.InvariantCulture);
            dlField.Cast<IStrField>().CPValue = date.ToString(DateTimeConstants.LastTwoDigitsYearWithLeadZero, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unpacking is intentionally a no-op here, matching the month converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }
}
