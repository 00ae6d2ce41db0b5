using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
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
     * There must be one DMR3System for MNIS, and CP value of MNISSYS_MNIS_SERVER_ID  = ControllerRDeviceID of the first DMR3 system
     * TR121440430 : If any one of converters dois empty or returns empty, don’t pack “MNIS_Config”, “MNIS_GATEWAY_PEER_ID”, “MNIS_INTERMEDIARY_IP”, “MNIS_INTERMEDIARY_UDP_PORT”, “MNIS_NETWORK_ID”, “MNIS_SITE_ID”, “MNIS_TetraRedundancyGroupID” and “MNSSYS_MNIS_SERVER_ID”.
     */
    [BLValueConverter("MNISSystem", "MNISSYS_MNIS_SERVER_ID", (ProductFamily.Tetra|ProductFamily.Limitation), "")]
    public class MnisysMnisServerIdConverter : AbstractBLValueConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",Justification = "Vendor code")]
        public override void Pack(IField dlField)
        {
            // read dmr3system
            IRecSet dmr3SystemRecSet = dlField.GetRecSetOfTopLevel("DMR3Systems");

            // if no system, throw exception.
            if (dmr3SystemRecSet == null || !(dmr3SystemRecSet.Any()))
            {
                // Unlike the other MNIS converters, a null or empty DMR3Systems set is reported as
                // a logical error here rather than failing on the index.
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.Asserts_LogicalErrorReported, "There must be one DMR3System for MNIS");
            }

            // read rd id from the 1st dmr3 system (assuming there must be dmr3 system for mnis)
            IIntegerField rdidField = dmr3SystemRecSet[0].GetChildNotNull<IIntegerField>("DMR3SYS_CONTROLLERRDEVICEID");
 
            // write rd id to mnis server id field
            dlField.CPValue = rdidField.Value;
        }

        /// <summary>
        /// Unpack throws, so the server ID is pack-only; it is always the first DMR3 system's
        /// controller RDevice ID.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            throw new System.NotImplementedException();
        }
    }
}
