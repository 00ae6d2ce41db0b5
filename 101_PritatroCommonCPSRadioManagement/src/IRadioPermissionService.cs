/*
 * Manages per-radio permissions: adding them to a radio under a job container, deleting one in a
 * batch, importing from CSV, and checking an operation on a named resource.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IRadioPermissionService : IService
    {
        List<RadioPermission> AddRadioPermissions(Guid jobContainerGuid, Guid radioId, List<RadioPermission> permissions);

        bool DeleteRadioPermission(Guid batchJobContainerUuid, RadioPermission permission);

        void ImportRadioPermissionsFromCSV(List<RadioPermission> permissions);

        bool HasAccessForResource(List<string> entities, string resourceName, string operation);
    }
}
