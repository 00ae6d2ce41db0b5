/*
 * Fills the hour and minute CP values of the manual time from the sibling RC_VIRTUALMANUALUTCTIME
 * text. Each Pack parses that text as a DateTime in the current thread's UI culture. It then
 * writes only the hour or only the minute as a string, in the format given by DateTimeConstants.
 * Both UnPack methods are empty, so nothing is restored into these fields.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using System.Threading;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    #region BLValueConverters for GeneralSettings.RC_MANUALTIMEHOUR

    /// <summary>
    /// Translates values between integer and BCD string.
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.RC_MANUALTIMEHOUR,
        ProductFamily.CPS, "21.10.00")]
    internal class TimeStringToBCDHourConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var strTimeSetting = dlField.GetSiblingNotNull<IStrField>(EntityFields.RC_VIRTUALMANUALUTCTIME).Value;
            // Parsing depends on the UI culture, so the same text can read differently under
            // different cultures. Text it cannot parse throws FormatException, and a null string
            // gives DateTime.MinValue, which packs as hour "00".
            DateTime iTimeSetting = Convert.ToDateTime(strTimeSetting, Thread.CurrentThread.CurrentUICulture);
            // cpValue will be set as "00" - "23"
            var cpValue = iTimeSetting.ToString(DateTimeConstants.HourWithLeadZero_TwentyFourHourFormat, CultureInfo.InvariantCulture);
            dlField.Cast<IStrField>().CPValue = cpValue;
        }

        public override void UnPack(IField dlField)
        {
            // Do nothing.
        }
    }
    #endregion

    #region BLValueConverters for GeneralSettings.RC_MANUALTIMEMINUTE

    /// <summary>
    /// Translates values between integer and BCD string.
    /// </summary>
    [BLValueConverter("GeneralSettings", EntityFields.RC_MANUALTIMEMINUTE,
        ProductFamily.CPS, "21.10.00")]
    internal class TimeStringToBCDMinuteConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var strTimeSetting = dlField.GetSiblingNotNull<IStrField>(EntityFields.RC_VIRTUALMANUALUTCTIME).Value;
            DateTime iTimeSetting = Convert.ToDateTime(strTimeSetting, Thread.CurrentThread.CurrentUICulture);
            // Reads the same sibling as the hour converter, so both parts come from one time text.
            var cpValue = iTimeSetting.ToString(DateTimeConstants.MinuteWithLeadZero, CultureInfo.InvariantCulture);
            dlField.Cast<IStrField>().CPValue = cpValue;
        }

        public override void UnPack(IField dlField)
        {
            // Do nothing
        }
    }
    #endregion
}
