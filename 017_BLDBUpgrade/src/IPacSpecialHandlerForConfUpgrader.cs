using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.DBUpgrade
{
    /// <summary>
    /// What a PAC adds to the upgrade of a legacy configuration: sets loaded for the upgrade
    /// though the configuration does not hold them (attached before, detached after).
    /// </summary>
    public interface IPacSpecialHandlerForConfUpgrader
    {
        DBUpgradeInfo HandelForceLoad(DBUpgradeInfo upgradeInfo);

        void AttachForceLoadSet(Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection);

        void DetachForceLoadSet(Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection);
    }
}
