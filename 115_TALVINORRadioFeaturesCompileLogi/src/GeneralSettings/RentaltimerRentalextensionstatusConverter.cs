/*
 * Packs RENTALTIMER_RENTALEXTENSIONSTATUS as false whatever the GUI value holds, for both
 * registrations. Unpacking is inherited from CPBoolConverter.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", EntityFields.RENTALTIMER_RENTALEXTENSIONSTATUS, ProductFamily.PMR, "")]
    [BLValueConverter("GeneralSettings", EntityFields.RENTALTIMER_RENTALEXTENSIONSTATUS, ProductFamily.CPS, "22.23.00")]
    public class RentaltimerRentalextensionstatusConverter : CPBoolConverter
    {
        /// <summary>
        /// Always packs False.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IBoolField field = dlField.Cast<IBoolField>();
            // When Cast returns null, nothing is packed.
            if (field != null)
            {
                // Calls the inherited Pack(field, bool) overload rather than this method, so there
                // is no recursion.
                Pack(field, false);
            }
        }
    }
}
