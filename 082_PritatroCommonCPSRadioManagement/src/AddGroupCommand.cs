/*
 * Creates a new device group through the shared group service, under the Group passed as the first
 * parameter, or with no parent when none is given, and returns the service's result.
 */
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class AddGroupCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            Guid? parentGroupID = null;

            if (paras.Length > 0 && paras[0] is Group)
            {
                parentGroupID = (paras[0] as Group).ID;
            }

            var service = ServiceContainer.Instance.GroupService;
            return service.AddGroup(parentGroupID);
        }
    }
}
