/*
 * Makes the indoor-location scan interval and aggressive-scan fields editable only while the
 * sibling indoor-location enable flag on the same record is true.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.IndoorLocation
{
    [ConstraintSettingClass("IndoorLocations", ConstraintLevel.Internal)]
    public static class IndoorLocations_Internal
    {
        [HostNode(NodeMission.Editable, Nodes.INDOORLOCATIONDLH_SCANINTERVALOFFTIME)]
        [HostNode(NodeMission.Editable, Nodes.INDOORLOCATIONDLH_SCANINTERVALONTIME)]
        [HostNode(NodeMission.Editable, "INDOORLOCATIONDLH_BTLEAGGRESSIVESCAN")]
        public static bool IndoorLocationS_Editable(INode self)
        {
            // The sibling must be a boolean field; otherwise the as-cast gives null and reading
            // Value throws.
            if ((self.GetSibling(Nodes.INDOORLOCATIONDLH_INDOORLOCATIONENABLE) as IBoolField).Value)
            {
                return true;
            }

            return false;
        }
    }

}
