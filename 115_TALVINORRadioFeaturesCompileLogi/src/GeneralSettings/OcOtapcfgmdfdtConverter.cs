/*
 * On every pack, writes the current time as whole seconds since 1970-01-01 00:00, ignoring the
 * field's GUI value. Unpacking is left to the inherited CPNumericStepConverter behaviour.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter(
        "GeneralSettings",
        "OC_OTAPCFGMDFDT",
        ProductFamily.APEX_NXN,
        "")]
    public class OcOtapcfgmdfdtConverter : CPNumericStepConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField iValue = dlField.Cast<IDecimalField>();
            DateTime now = DateTime.Now;
            DateTime date = new DateTime(1970, 1, 1, 0, 0, 0);
            // DateTime.Now is local time and the epoch has no time zone, so the count is taken in
            // local time. Convert.ToInt64 rounds the fractional seconds to the nearest whole
            // number.
            iValue.CPValue = Convert.ToInt64((now - date).TotalSeconds);
        }
    }
}
