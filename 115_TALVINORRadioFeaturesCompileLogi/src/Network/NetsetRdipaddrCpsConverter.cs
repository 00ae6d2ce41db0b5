/*
 * Registers an unpack-only concat converter for NETSET_RDIPADDR_CPS. Its list of source names
 * begins with Constants.RADIOS, followed by the four fields NETSET_RDIPADDR0 to NETSET_RDIPADDR3,
 * with the IP delimiter.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Constants = Pritatro.CommonCPS.Server.CommonDBConstants.Constants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.NETSET_RDIPADDR_CPS, (ProductFamily)11958, "",EnabledInRM = false)]
    public class NetsetRdipaddrCpsConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Among these converters, only this one passes an extra true argument to the base
        /// constructor. What it does is decided in the base class.
        /// </summary>
        public NetsetRdipaddrCpsConverter()
            : base(Constants.IP_DELIMITER, true, new string[]{ Constants.RADIOS,
                Constants.NETSET_RDIPADDR0,
                Constants.NETSET_RDIPADDR1,
                Constants.NETSET_RDIPADDR2,
                Constants.NETSET_RDIPADDR3})
        {

        }
   }
}
