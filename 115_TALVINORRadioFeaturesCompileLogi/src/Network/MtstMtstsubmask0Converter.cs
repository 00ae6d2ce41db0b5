/*
 * Pack-only converter for part 0 of MTST_MTSTSUBMASK, registered for both MtstMchrd and PCR.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
	[BLValueConverter("Network", "MTST_MTSTSUBMASK0", ProductFamily.MtstMchrd | ProductFamily.PCR)]
    public class MtstMtstsubmask0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Passes the combined field's name, the '.' separator and index 0 to the shared base.
        /// </summary>
        public MtstMtstsubmask0Converter()
            : base("MTST_MTSTSUBMASK", '.', 0)
        {
        }
    }
}
