/*
 * Registers an unpack-only converter for MTST_MTSTSUBMASK on PCR, the base name the indexed
 * converters use. It passes separator '.' and the parts MTST_MTSTSUBMASK0 to MTST_MTSTSUBMASK3 in
 * index order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_MTSTSUBMASK", ProductFamily.PCR, "")]
    public class MtstMtstsubmaskConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public MtstMtstsubmaskConverter() : base('.', new[] { "MTST_MTSTSUBMASK0", "MTST_MTSTSUBMASK1", "MTST_MTSTSUBMASK2", "MTST_MTSTSUBMASK3" }) { }
    }
}
