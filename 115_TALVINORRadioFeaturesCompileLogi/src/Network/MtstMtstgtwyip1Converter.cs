/*
 * Pack-only converter for part 1 of MTST_MTSTGTWYIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTGTWYIP1", ProductFamily.MtstMchrd)]
    public class MtstMtstgtwyip1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 1 to the shared base.
        /// </summary>
        public MtstMtstgtwyip1Converter()
            : base("MTST_MTSTGTWYIP", '.', 1)
        {
        }
    }
}
