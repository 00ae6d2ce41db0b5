/*
 * Converts the transmit and receive reference-frequency list fields within the registered version
 * ranges. Packing is plain list packing. Unpacking ignores the stored CP value for VHF and all-UHF
 * models, judged from the first top-level VirtualRadioModel record, and writes the DEFAULT choice
 * instead.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// TETRA &amp; ~AnalogModels removes the analog families, so the second pair of registrations
    /// covers only TETRA models outside the analog set, with a shorter version range.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_TXREFFREQ", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels, "06.00.00-09.04.00")]
    [BLValueConverter("ConventionalPersonality", "CP_RXREFFREQ", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels, "06.00.00-09.04.00")]
    [BLValueConverter("ConventionalPersonality", "CP_TXREFFREQ", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA & ~global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels, "06.00.00-08.01.00")]
    [BLValueConverter("ConventionalPersonality", "CP_RXREFFREQ", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_TETRA & ~global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels, "06.00.00-08.01.00")]
    public class RefFrequency_MHz_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
        }

        public sealed override void UnPack(IField dlField)
        {
            IRecord vrm = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (vrm.IsVHF() || vrm.IsAllUHF())
            {
                // The transmit list's DEFAULT entry is used for the receive field as well, and its
                // CP value is passed to the explicit-value Unpack overload.
                base.Unpack(dlField as IListField, CP_TXREFFREQ_Lov.DEFAULT.Value);
                return;
            }
            base.UnPack(dlField as IListField);
        }
    }
}
