/*
 * Registers a pack-only converter for the Network field MTST_MTSTSUBMASK1 on PCR, configured with
 * base name MTST_MTSTSUBMASK, separator '.' and index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTSUBMASK1", ProductFamily.PCR, "")]
    public class MtstMtstsubmask1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public MtstMtstsubmask1Converter() : base("MTST_MTSTSUBMASK", '.', 1) { }
    }
}
