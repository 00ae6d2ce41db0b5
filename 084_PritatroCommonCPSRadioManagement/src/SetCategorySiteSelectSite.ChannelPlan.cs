using System;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.RefershSets;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    partial class SetCategorySiteSelectSite
    {
        /// <summary>
        /// The alias and band type of a channel plan list, read from the server (ServerAssit).
        /// </summary>
        private void QueryChannelPlanNameAndTypeFromServer(Guid channelPlanListGuid, ref string channelPlanName, ref string channelPlanType)
        {
            new ServerAssit().QueryChannelPlanNameAndTypeFromServer(channelPlanListGuid, out channelPlanName, out channelPlanType);
        }
    }
}
