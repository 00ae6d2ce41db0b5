using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.TCNetwork
{
    [BLValueConverterAttribute("TCNetwork", "ntp_server", ProductFamily.ASTRO25TRUNKINGTRANSPORT)]
    public class NtpServer_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Use to convert to BL value. See the base class for details.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IStrField field = dlField as IStrField;
            dlField.CPValue = field.Value == "0.0.0.0" ? string.Empty : field.Value;
        }
    }
}
