/*
 * Registers the integer converter for the DMR3 site ID on DM5 and enables its CP-value check for
 * non-CP fields when packing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    [BLValueConverter("DMR3Sites", "SLIST_SITEID", ProductFamily.DM5)]
    public class SLIST_SITEID : CPIntegerConverter
    {
        public SLIST_SITEID()
        {
            this.checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
