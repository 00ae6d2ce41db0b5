using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem {
    /* [CMI_LVL_IMPL_VALUECONV]
* [STORY_ID]56584
* [CMP_ID]9097
* *************************************
* <MATRIX_CP_COMMAND>
* */
    /// <summary>
    /// Assumes that there will only be one DMR3System defined for all MNIS Systems.
    ///
    /// TR121440430 : If any one of converters dois empty or returns empty, don’t pack “MNIS_Config”, “MNIS_GATEWAY_PEER_ID”, “MNIS_INTERMEDIARY_IP”, “MNIS_INTERMEDIARY_UDP_PORT”, “MNIS_NETWORK_ID”, “MNIS_SITE_ID”, “MNIS_TetraRedundancyGroupID” and “MNSSYS_MNIS_SERVER_ID”.
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_REDUNDANCY_GROUP_ID", (ProductFamily.Tetra|ProductFamily.Limitation), "")]
    public class MnissysRedundancyGroupIdConverter : AbstractBLValueConverter {
        /// <summary>
        /// Pack this field all the way down to the CP level (from the DL level).
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
    
            // Fetch 1st DMR3System
            IRecord dmr3system = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            
            // Read the value from DL layer (DMR3SYS_CONTROLLERREDUNDANCYGROUPID) and convert to CP.
            IListField source = dmr3system.GetFieldNotNull<IListField>("DMR3SYS_CONTROLLERREDUNDANCYGROUPID");
            // The redundancy group ID is a list choice, so the packed value is the choice map's CP
            // value for the selected string, taken from the first DMR3 system only.
            dlField.CPValue = source.ValueChoiceMap.FindCPValueByStringValue(source.Value);
        }

        /// <summary>
        /// Unpack throws, so this converter must not be used to read the codeplug back.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
