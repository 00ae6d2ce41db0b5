/*
 * Pack-only converter for part 0 of MTST_MTSTGTWYIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTGTWYIP0", ProductFamily.MtstMchrd)]
    public class MtstMtstgtwyip0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 0 to the shared base.
        /// </summary>
        public MtstMtstgtwyip0Converter()
            : base("MTST_MTSTGTWYIP", '.', 0)
        {
        }
    }
}
