/*
 * Registers a pack-only converter for part 5 of RC_BTHWADDRSPPPTT, a colon-joined string.
 * PodpttdeviceaddressConverter handles unpacking for all six parts.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, "RC_BTHWADDRSPPPTT5", (ProductFamily)8324, "")]
    public class RcBthwaddrsppptt5Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBthwaddrsppptt5Converter()
            : base(Constants.RC_BTHWADDRSPPPTT, ':', 5)
        {

        }
    }
}
