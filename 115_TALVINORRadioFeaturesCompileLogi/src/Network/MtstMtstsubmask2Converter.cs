/*
 * Registers a pack-only converter for the Network field MTST_MTSTSUBMASK2 on PCR, configured with
 * base name MTST_MTSTSUBMASK, separator '.' and index 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTSUBMASK2", ProductFamily.PCR, "")]
    public class MtstMtstsubmask2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public MtstMtstsubmask2Converter() : base("MTST_MTSTSUBMASK", '.', 2) { }
    }
}
