using System.Diagnostics.CodeAnalysis;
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
     * <MATRIX_CP_COMMAND>
     * */
    /// <summary>
    /// TR121440430 : If any one of converters dois empty or returns empty, don’t pack “MNIS_Config”, “MNIS_GATEWAY_PEER_ID”, “MNIS_INTERMEDIARY_IP”, “MNIS_INTERMEDIARY_UDP_PORT”, “MNIS_NETWORK_ID”, “MNIS_SITE_ID”, “MNIS_TetraRedundancyGroupID” and “MNSSYS_MNIS_SERVER_ID”.
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_GATEWAY_PEER_ID", (ProductFamily.Tetra|ProductFamily.Limitation),"")]
    public class MnissysGatewayPeerIdConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack this field all the way down to the CP level (from the DL level).
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // read the value from DL layer (MNISSYS_GATEWAY_CAI_ID)
            IIntegerField source = dlField.GetSiblingNotNull<IIntegerField>("MNISSYS_GATEWAY_CAI_ID");
            // The CP value is copied straight from the sibling MNISSYS_GATEWAY_CAI_ID with no
            // scaling, so the codeplug holds the same integer the user entered for the CAI ID;
            // GetSiblingNotNull is relied on to supply the sibling.
            dlField.CPValue = source.Value;
        }

        /// <summary>
        /// Unpack is not supported for this field and throws, so this converter must only be
        /// registered for the pack direction.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
