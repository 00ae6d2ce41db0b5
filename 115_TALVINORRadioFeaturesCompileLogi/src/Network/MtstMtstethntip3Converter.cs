/*
 * Pack-only converter for part 3 of MTST_MTSTETHNTIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTETHNTIP3", ProductFamily.MtstMchrd)]
    public class MtstMtstethntip3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 3 to the shared base.
        /// </summary>
        public MtstMtstethntip3Converter()
            : base("MTST_MTSTETHNTIP", '.', 3)
        {
        }
    }
}
