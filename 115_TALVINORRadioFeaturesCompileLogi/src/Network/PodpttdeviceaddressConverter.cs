/*
 * Registers an unpack-only converter for RC_BTHWADDRSPPPTT over six string fields, 0 to 5, joined
 * by ':'. RcBthwaddrsppptt0Converter through RcBthwaddrsppptt5Converter register the pack
 * direction for those same six fields.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BTHWADDRSPPPTT, (ProductFamily)8324, "")]
    public class PodpttdeviceaddressConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public PodpttdeviceaddressConverter()
            : base(':', new[] { 
                        "RC_BTHWADDRSPPPTT0",
                        "RC_BTHWADDRSPPPTT1", 
                        "RC_BTHWADDRSPPPTT2", 
                        "RC_BTHWADDRSPPPTT3", 
                        "RC_BTHWADDRSPPPTT4", 
                        "RC_BTHWADDRSPPPTT5"})
        {

        }
    }
}
