/*
 * Pack-only converter for part 2 of MTST_MTSTETHNTIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTETHNTIP2", ProductFamily.MtstMchrd)]
    public class MtstMtstethntip2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 2 to the shared base.
        /// </summary>
        public MtstMtstethntip2Converter()
            : base("MTST_MTSTETHNTIP", '.', 2)
        {
        }
    }
}
