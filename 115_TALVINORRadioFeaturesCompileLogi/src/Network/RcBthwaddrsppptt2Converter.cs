/*
 * Registers a pack-only converter for part 2 of RC_BTHWADDRSPPPTT, a colon-joined string.
 * PodpttdeviceaddressConverter handles unpacking for all six parts.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, "RC_BTHWADDRSPPPTT2", (ProductFamily)8324, "")]
    public class RcBthwaddrsppptt2Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RcBthwaddrsppptt2Converter()
            : base(Constants.RC_BTHWADDRSPPPTT, ':', 2)
        {

        }
    }
}
