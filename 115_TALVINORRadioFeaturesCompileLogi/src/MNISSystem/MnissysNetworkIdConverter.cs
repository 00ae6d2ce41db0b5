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
     * TR121440430
     * 
     * <MATRIX_CP_COMMAND>
     * */
    /// <summary>
    /// Assumes that there will only be 1 DMR3System defined for all MNIS Systems.
    ///
    /// TR121440430 : If any one of converters does is empty or returns empty, don’t pack “MNIS_Config”, “MNIS_GATEWAY_PEER_ID”, “MNIS_INTERMEDIARY_IP”, “MNIS_INTERMEDIARY_UDP_PORT”, “MNIS_NETWORK_ID”, “MNIS_SITE_ID”, “MNIS_TetraRedundancyGroupID” and “MNSSYS_MNIS_SERVER_ID”.
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_NETWORK_ID", (ProductFamily.Tetra|ProductFamily.Limitation), "")]
    public class MnissysNetworkIdConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack this field all the way down to the CP level (from the DL level).
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // fetch 1st DMR3System
            IRecord dmr3system = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];

            // read the value from DL layer (DMR3SYS_NETWORKID)
            IIntegerField source = dmr3system.GetFieldNotNull<IIntegerField>("DMR3SYS_NETWORKID");
            // The network ID comes from the first DMR3 system only and is copied as is; with no
            // DMR3 system the index above fails before this line runs.
            dlField.CPValue = source.Value;
        }

        /// <summary>
        /// Unpack throws, so this field cannot be read back through this converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
