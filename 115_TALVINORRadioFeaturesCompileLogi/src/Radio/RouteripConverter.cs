/*
 * Unpacks NETSET_ROUTIPADDR for XPR_D5100 by joining four integer fields, NETSET_ROUTIPADDR0 to
 * NETSET_ROUTIPADDR3, with '.'. Unlike the other converters here, the part names are literal
 * strings rather than DataLayer constants.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.NETSET_ROUTIPADDR,
        ProductFamily.XPR_D5100, "")]
    public class RouteripConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public RouteripConverter()
            :base(
            '.', 
            "NETSET_ROUTIPADDR0", 
            "NETSET_ROUTIPADDR1", 
            "NETSET_ROUTIPADDR2", 
            "NETSET_ROUTIPADDR3")
        {
        }
    }
}
