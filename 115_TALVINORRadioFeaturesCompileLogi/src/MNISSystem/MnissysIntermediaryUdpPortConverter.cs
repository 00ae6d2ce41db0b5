using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    /* [CMI_LVL_IMPL_VALUECONV]
     * [STORY_ID]56948
     * [CMP_ID]9097
     * *************************************
     * Assumes that there will only be 1 DMR3System defined for all MNIS Systems.
     * 
     * <MATRIX_CP_COMMAND>
     * */
    [BLValueConverter("MNISSystem", "MNISSYS_INTERMEDIARY_UDP_PORT", (ProductFamily.Tetra|ProductFamily.Limitation), "")]
    public class MnissysIntermediaryUdpPortConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack this field all the way down to the CP level (from the DL level).
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // Fetch 1st DMR3System
            IRecord dmr3system = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];

            // Read the value from DL layer (DMR3SYS_CONTROLLER_UDPPORT)
            IIntegerField source = dmr3system.GetFieldNotNull<IIntegerField>("DMR3SYS_CONTROLLER_UDPPORT");
            // The UDP port is copied unchanged from the first DMR3 system; any other DMR3 systems
            // are ignored, and an empty record set fails on the index above.
            dlField.CPValue = source.Value;
        }

        /// <summary>
        /// Unpack throws, so this converter is usable only when packing.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
