using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.TCNetwork
{
    [BL.Compile.Interface.BLValueConverterAttribute("TCNetwork", "ntp_server",
        ProductFamily.VIRTUAL, "")]
    public class NtpserverConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var fieldThis = dlField.Cast<IStrField>();
            // Any other text, null included, passes through unchanged.
            dlField.CPValue = (fieldThis.Value == "0.0.0.0" ?
                string.Empty : fieldThis.Value);
        }
    }
}
