/*
 * Static gateway to the package-handling service: the host assigns an ICpsPackageHandlingService
 * through the write-only PackageHandlingService property, and GetPackageInfoFromFileSystem passes
 * the given device list on to it.
 */
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public static class CpsPackageHandlingClient
    {
        /// <summary>
        /// The service instance that instantiates the Cps Package Handling Service
        /// </summary>
        private static ICpsPackageHandlingService _service;

        public static ICpsPackageHandlingService PackageHandlingService
        {
            set
            {
                _service = value;
            }
        }

        public static List<Pritatro.CommonCPS.Server.EntityModel.Package> GetPackageInfoFromFileSystem(IList<Pritatro.Common.Communication.CommonUtil.DeviceInfo> devices)
        {
            // Throws an InvalidOperationException with no message if no service was assigned,
            // before the devices are passed on.
            if (_service == null)
            {
                throw new InvalidOperationException();
            }
            return _service.GetPackageInfoFromFileSystem(devices);
        }
    }
}
