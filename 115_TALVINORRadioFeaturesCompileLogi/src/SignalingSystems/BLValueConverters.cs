/*
 * Integer scaling converters for signaling-system timers and levels. Each Pack writes CP from the
 * GUI value, and each UnPack reverses it. DSS_RMOTDUR and DSS_RMOTTXTMR form a pair: the duration
 * is only unpacked, from the CP values of its siblings DSS_RMOTMUL and DSS_RMOTTXTMR, and the
 * transmit timer is only packed, from the duration and multiplier GUI values.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BLValueConverterAttribute("SignalingSystems", "DSS_RFMONTHOLDLEV", ProductFamily.CONVENTIONAL)]
    public class DSS_RFMONTHOLDLEV_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            // For example, GUI -110 packs to (6) / 3 = 2, and CP 2 unpacks to -110. Division
            // truncates, so GUI -109 also reads back as -110.
            field.CPValue = (field.Value + 116) / 3;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            field.Value = (Convert.ToInt32(field.CPValue, NumberFormatInfo.InvariantInfo) * 3) - 116;
        }
    }

    [BLValueConverterAttribute("SignalingSystems", "DSS_RMOTDUR", ProductFamily.CONVENTIONAL)]
    public class DSS_RMOTDUR_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IIntegerField dlDssRmotDur = ConvertTo<IIntegerField>(dlField);
            IIntegerField dlDssRmotMul = dlField.GetSibling("DSS_RMOTMUL") as IIntegerField;
            IIntegerField dlDssRmotTxTmr = dlField.GetSibling("DSS_RMOTTXTMR") as IIntegerField;
            // For example, a multiplier CP of 3 and a timer CP of 4 give 3 * (5 * 10) = 150.
            dlDssRmotDur.Value = Convert.ToInt32(dlDssRmotMul.CPValue, NumberFormatInfo.InvariantInfo)
                                  * ((Convert.ToInt32(dlDssRmotTxTmr.CPValue, NumberFormatInfo.InvariantInfo) + 1) * 10);
        }
    }

    [BLValueConverterAttribute("SignalingSystems", "DSS_RMOTTXTMR", ProductFamily.CONVENTIONAL)]
    public class DSS_RMOTTXTMR_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField dlDssRmotTxTmr = ConvertTo<IIntegerField>(dlField);
            IIntegerField dlDssRmotDur = dlField.GetSibling("DSS_RMOTDUR") as IIntegerField;
            IIntegerField dlDssRmotMul = dlField.GetSibling("DSS_RMOTMUL") as IIntegerField;
            // This inverts the duration formula. For example, 150 / 3 / 10 - 1 = 4. A multiplier
            // of zero throws DivideByZeroException.
            dlDssRmotTxTmr.CPValue = Convert.ToInt32(dlDssRmotDur.Value) / Convert.ToInt32(dlDssRmotMul.Value) / 10 - 1;
        }

        /// <summary>
        /// UnPack is empty because the duration field is rebuilt from this field's CP value by its
        /// own converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }

    [BLValueConverterAttribute("SignalingSystems", "DSS_TCWAKETHLMT", ProductFamily.CONVENTIONAL)]
    public class DSS_TCWAKETHLMT_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField tcWakeThlMt = ConvertTo<IIntegerField>(dlField);
            // For example, GUI 0 packs to CP 1.
            tcWakeThlMt.CPValue = tcWakeThlMt.Value + 1;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField tcWakeThlMt = ConvertTo<IIntegerField>(dlField);
            tcWakeThlMt.Value = Convert.ToInt32(tcWakeThlMt.CPValue, NumberFormatInfo.InvariantInfo) - 1;
        }
    }

    [BLValueConverterAttribute("SignalingSystems", "DSS_TICHRFMONTIME", ProductFamily.GALAXY)]
    public class DSS_TICHRFMONTIME_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField tichRFmonTime = ConvertTo<IIntegerField>(dlField);
            // Division truncates. For example, GUI 12 packs to CP 2 and unpacks to 10.
            tichRFmonTime.CPValue = tichRFmonTime.Value / 5;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField tichRFmonTime = ConvertTo<IIntegerField>(dlField);
            tichRFmonTime.Value = Convert.ToInt32(tichRFmonTime.CPValue, NumberFormatInfo.InvariantInfo) * 5;
        }
    }

    /// <summary>
    /// One converter serves two fields in different product families. For example, GUI 1200 packs
    /// to CP 2 and unpacks to 1000.
    /// </summary>
    [BLValueConverterAttribute("SignalingSystems", "RC_SECAHTTIMER", ProductFamily.GALAXY)]
    [BLValueConverterAttribute("Scan", "SC_TGSCANHOLDOFFTIMER", ProductFamily.DMR)]
    public class RC_SECAHTTIMER_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField rcSecAHTTimer = ConvertTo<IIntegerField>(dlField);
            rcSecAHTTimer.CPValue = rcSecAHTTimer.Value / 500;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField rcSecAHTTimer = ConvertTo<IIntegerField>(dlField);
            rcSecAHTTimer.Value = Convert.ToInt32(rcSecAHTTimer.CPValue, NumberFormatInfo.InvariantInfo) * 500;
        }
    }
}
