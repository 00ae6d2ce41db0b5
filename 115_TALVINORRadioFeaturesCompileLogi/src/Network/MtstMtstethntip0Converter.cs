/*
 * Pack-only converter for part 0 of MTST_MTSTETHNTIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTETHNTIP0", ProductFamily.MtstMchrd)]
    public class MtstMtstethntip0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 0 to the shared base.
        /// </summary>
        public MtstMtstethntip0Converter()
            : base("MTST_MTSTETHNTIP", '.', 0)
        {
        }
    }
}
