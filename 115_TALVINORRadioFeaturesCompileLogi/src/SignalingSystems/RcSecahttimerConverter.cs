/*
 * Scales the RC_SECAHTTIMER and SC_TGSCANHOLDOFFTIMER integer fields by a factor of 500. Pack
 * divides the GUI value by 500, and unpack multiplies the CP value by 500.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BLValueConverter("SignalingSystems",
                      "RC_SECAHTTIMER",
                      (ProductFamily)16,
                      "")]
    [BLValueConverter("Scan",
                      "SC_TGSCANHOLDOFFTIMER",
                      (ProductFamily)8196,
                      "")]
    public class RcSecahttimerConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();
            // Integer division truncates, so 1250 packs as 2 and unpacks as 1000, and any value
            // under 500 packs as 0.
            intField.CPValue = (intField.Value / 500);
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();
            // Convert.ToInt32 returns 0 for a null CP value, so the GUI value then becomes 0.
            intField.Value = (Convert.ToInt32(intField.CPValue, NumberFormatInfo.InvariantInfo) * 500);
        }
    }
}
