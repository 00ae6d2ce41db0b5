using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    /* [CMI_LVL_IMPL_VALUECONV]
     * [STORY_ID]56584
     * [CMP_ID]9097
     * *************************************
     * TR121440430 : If any one of converters dois empty or returns empty, don’t pack “MNIS_Config”, “MNIS_GATEWAY_PEER_ID”, “MNIS_INTERMEDIARY_IP”, “MNIS_INTERMEDIARY_UDP_PORT”, “MNIS_NETWORK_ID”, “MNIS_SITE_ID”, “MNIS_TetraRedundancyGroupID” and “MNSSYS_MNIS_SERVER_ID”.
     * 
     * <MATRIX_CP_COMMAND>
     * */
    /// <summary>
    /// Assumes that there will only be 1 DMR3System defined for all MNIS Systems.
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_VOICE_PRIVATE_CALL_HANG_TIME", (ProductFamily.Tetra|ProductFamily.Limitation), "")]
    public class MnissysVoicePrivateCallHangTimeConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack this field all the way down to the CP level (from the DL level).
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // Fetch 1st DMR3System
            IRecord dmr3system = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];

            // Read the value from DL layer (ERS_EMERALDINDIVIDUALVOICECALLHANG)
            int diff = dmr3system.GetFieldNotNull<IIntegerField>("ERS_EMERALDINDIVIDUALVOICECALLHANG").Value;

            // Example: a private call hang time of 4 seconds packs as 4000 milliseconds, taken
            // from the first DMR3 system.
            dlField.CPValue = diff * 1000; // because of GUI (sec) vs CP (ms) conversion
        }

        /// <summary>
        /// Unpack throws, so the packed milliseconds cannot be converted back here.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
