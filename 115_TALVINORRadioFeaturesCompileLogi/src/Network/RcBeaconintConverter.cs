/*
 * Packs RC_BEACONINT from its RC_BEACONINT_SUB sibling by dividing by 10. RcBeaconintSubConverter
 * multiplies by 10 when unpacking.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BEACONINT, (ProductFamily)8326, "")]
    public class RcBeaconintConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField rcBeaconInt = dlField.Cast<IIntegerField>();
            IIntegerField rcBeaconIntSub = rcBeaconInt.GetSibling<IIntegerField>("RC_BEACONINT_SUB");
            
            // If no sibling is found, CPValue stays as it was. If Value is an int, the division
            // truncates: 25 packs as 2, which unpacks as 20.
            if (rcBeaconIntSub != null)
            {
                rcBeaconInt.CPValue = rcBeaconIntSub.Value / 10;
            }

        }
    }
}
