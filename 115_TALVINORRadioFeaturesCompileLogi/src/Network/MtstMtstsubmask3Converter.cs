/*
 * Registers a pack-only converter for the Network field MTST_MTSTSUBMASK3 on PCR, configured with
 * base name MTST_MTSTSUBMASK, separator '.' and index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTSUBMASK3", ProductFamily.PCR, "")]
    public class MtstMtstsubmask3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public MtstMtstsubmask3Converter() : base("MTST_MTSTSUBMASK", '.', 3) { }
    }
}
