/*
 * Unpacks SURC_VOICEONLY as the negation of the sibling SURC_DATACAPABILITY CP value, the inverse
 * of SurcDatacapabilityConverter's pack.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "SURC_VOICEONLY", ProductFamily.APXNEXT)]
    public class SurcVoiceonlyConverter : UnpackOnlyConverter
    {
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            var dataCapability = dlField.GetSiblingNotNull<BL.Core.Interface.IBoolField>("SURC_DATACAPABILITY");
            // The unboxing cast throws unless that CP value is a boxed bool.
            dlField.Cast<BL.Core.Interface.IBoolField>().Value = !(bool)dataCapability.CPValue;
        }
    }
}
