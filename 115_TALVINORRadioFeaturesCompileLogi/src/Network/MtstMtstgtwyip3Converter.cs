/*
 * Pack-only converter for part 3 of MTST_MTSTGTWYIP.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTGTWYIP3", ProductFamily.MtstMchrd)]
    public class MtstMtstgtwyip3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 3 to the shared base.
        /// </summary>
        public MtstMtstgtwyip3Converter()
            : base("MTST_MTSTGTWYIP", '.', 3)
        {
        }
    }
}
