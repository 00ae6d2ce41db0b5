/*
 * Declares the radio group contract, which extends IService. Its Group is the UI model chosen by
 * the alias, not the server entity. Group ids are Guids, nullable for AddGroup, FindGroup,
 * GetGroupFullPath and GetRadioCount, and a second FindGroup overload takes the id as a string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The service for radio groups on the server.
    /// </summary>
    public interface IGroupService : IService
    {
        Group AddGroup(Guid? parentGroupUuid);
        string CheckGroupNameBeforeImportingFromFile(string groupNameFromFile, Group currentGroup);
        void DeleteGroup(Guid groupUuid);
        Group FindGroup(Guid? guid);
        Group FindGroup(string guid);
        string GetGroupFullPath(Guid? groupId);
        string GetGroupName(Guid groupUuid);
        ObservableCollection<Group> GetGroupsTree();
        /// <summary>
        /// includeSubGroups defaults to false when the call is made through this interface.
        /// </summary>
        int GetRadioCount(Guid? groupUuid, WorkMode workMode, bool includeSubGroups = false);
        /// <summary>
        /// UpdatedGroup returns a byte array, not the updated Group.
        /// </summary>
        byte[] UpdatedGroup(Group group);
        /// <summary>
        /// On failure the error text comes back through err.
        /// </summary>
        bool ValidateGroupName(Group group, string newName, out string err);
    }
}
