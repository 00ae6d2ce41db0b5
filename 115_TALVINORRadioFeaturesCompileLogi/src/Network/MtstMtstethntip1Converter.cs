/*
 * Pack-only converter for part 1 of MTST_MTSTETHNTIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTETHNTIP1", ProductFamily.MtstMchrd)]
    public class MtstMtstethntip1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 1 to the shared base.
        /// </summary>
        public MtstMtstethntip1Converter()
            : base("MTST_MTSTETHNTIP", '.', 1)
        {
        }
    }
}
