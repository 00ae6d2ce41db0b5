/*
 * Always packs the rental extension status as false, whatever the GUI value is; unpacking is left
 * to CPBoolConverter.
 */
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RENTALTIMER_RENTALEXTENSIONSTATUS", ProductFamily.EDACS_VIEW, "")]
    public class RENTALTIMER_RENTALEXTENSIONSTATUS_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField boolField = ConvertTo<IBoolField>(dlField);
            // A null result skips the Pack call, so nothing is written in that case.
            if (boolField != null)
            {
                Pack(boolField, false);
            }
        }
    }
}
