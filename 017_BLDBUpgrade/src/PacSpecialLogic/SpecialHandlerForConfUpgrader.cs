using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.DBUpgrade.PacSpecialLogic
{
    /// <summary>
    /// No force-loaded sets: the upgrade info and the sets stay as they are.
    /// </summary>
    public class DefaultSpecialHandlerForConfUpgrader : IPacSpecialHandlerForConfUpgrader
    {
        public virtual DBUpgradeInfo HandelForceLoad(DBUpgradeInfo upgradeInfo)
        {
            return upgradeInfo;
        }

        public virtual void AttachForceLoadSet(Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection)
        {
        }

        public virtual void DetachForceLoadSet(Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection)
        {
        }
    }

    /// <summary>
    /// The PCR (Pcg) handler; nothing in the program names sets it force-loads, so it keeps the
    /// default behaviour.
    /// </summary>
    public class PcrSpecialHandlerForConfUpgrader : DefaultSpecialHandlerForConfUpgrader
    {
    }
}
