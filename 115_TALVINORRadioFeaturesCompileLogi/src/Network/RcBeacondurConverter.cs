/*
 * Packs RC_BEACONDUR from its RC_BEACONDUR_SUB sibling by dividing by 120. RcBeacondurSubConverter
 * multiplies by 120 when unpacking.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BEACONDUR, (ProductFamily)8326, "")]
    public class RcBeacondurConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField rcBeaconDur = dlField.Cast<IIntegerField>();
            IIntegerField rcBeaconDurSub = rcBeaconDur.GetSibling<IIntegerField>("RC_BEACONDUR_SUB");
            
            // If no sibling is found, CPValue stays as it was. If Value is an int, the division
            // truncates: 250 packs as 2, which unpacks as 240.
            if (rcBeaconDurSub != null)
            {
                rcBeaconDur.CPValue = rcBeaconDurSub.Value/120;
            }

        }
    }
}
