/*
 * Declares the PCR firmware package contract. It adds to IPackageManagementService a read-only
 * ServerAccessor, the build of pair-group lists for import, and three upload members that each
 * return the package they were given in its uploaded form.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The PCR firmware package service.
    /// </summary>
    public interface IPcrFirmwarePackageService : IPackageManagementService
    {
        /// <summary>
        /// The property is get-only, so callers can read the IServerAccessor through this interface
        /// but cannot replace it.
        /// </summary>
        IServerAccessor ServerAccessor { get; }

        List<Package> GetImportPCRFwCpPairGroupForImport();
        /// <summary>
        /// This overload takes a list of PackageFileInfo, the element type that
        /// CpsPackageHandlingService casts its installed infos to before it builds packages.
        /// </summary>
        List<Package> GetImportPCRFwCpPairGroupForImport(List<PackageFileInfo> packageFileInfoList);
        PCRFirmware UploadMkzFirmwareRMFiles(PCRFirmware firmware);
        Package UploadPcrCodeplugRMfile(Package pcrCP);
        Package UploadPcrSubFirmwareRMFiles(Package firmware);
    }
}
