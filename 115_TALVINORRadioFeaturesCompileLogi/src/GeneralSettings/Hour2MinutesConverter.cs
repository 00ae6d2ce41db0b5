/*
 * Shows rental times in hours in the GUI and stores them in minutes in the CP value. Pack
 * multiplies by 60 and unpack divides by 60, using decimals and the invariant number format. It is
 * registered for three rental fields, on one family for all versions and on another from a given
 * version.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_RENTALEXPIRYREMINDER", ProductFamily.XPR_7000, "")]
    [BLValueConverter("GeneralSettings", "RC_RENTALEXTENSIONTIME", ProductFamily.XPR_7000, "")]
    [BLValueConverter("GeneralSettings", "RC_RENTALPERIOD", ProductFamily.XPR_7000, "")]
    [BLValueConverter("GeneralSettings", "RC_RENTALEXPIRYREMINDER", ProductFamily.APEX, "22.22.00")]
    [BLValueConverter("GeneralSettings", "RC_RENTALEXTENSIONTIME", ProductFamily.APEX, "22.22.00")]
    [BLValueConverter("GeneralSettings", "RC_RENTALPERIOD", ProductFamily.APEX, "22.22.00")]
    public class Hour2MinutesConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField iValue = dlField.Cast<IDecimalField>();
            // For example, a GUI value of 1.5 hours becomes 90 in the CP value, and 2 hours
            // becomes 120.
            iValue.CPValue = Convert.ToDecimal(iValue.Value, NumberFormatInfo.InvariantInfo) * 60;
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField iValue = dlField.Cast<IDecimalField>();
            // For example, a CP value of 90 gives 1.5 hours. A CP value of 100 gives the repeating
            // decimal 1.6666…, because decimal division does not round to a step.
            iValue.Value = Convert.ToDecimal(iValue.CPValue, NumberFormatInfo.InvariantInfo) / 60;
        }
    }
}
