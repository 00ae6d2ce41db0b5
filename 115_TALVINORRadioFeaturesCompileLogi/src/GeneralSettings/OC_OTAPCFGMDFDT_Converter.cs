/*
 * On Pack, ignores the field's own value and stamps OC_OTAPCFGMDFDT with the seconds elapsed since
 * the Unix epoch at pack time.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// D-6660
    /// </summary>
    [BLValueConverter("GeneralSettings", "OC_OTAPCFGMDFDT", ProductFamily.NON_APX_NA, "")]
    public class OC_OTAPCFGMDFDT_Converter : CPNumericStepConverter
    {
        public override void Pack(IField dlField)
        {
            IDecimalField uiField = dlField as IDecimalField;
            DateTime now = DateTime.Now;
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
            // DateTime.Now is local time and the subtraction ignores DateTimeKind, so the count
            // follows the local clock. Convert.ToInt64 rounds the fractional seconds to the
            // nearest whole second.
            uiField.CPValue = Convert.ToInt64((now - start).TotalSeconds);
        }
    }
}
