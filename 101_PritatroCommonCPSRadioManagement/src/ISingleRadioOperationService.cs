/*
 * Declares what a single-radio operation needs: finding a radio on the server by serial number,
 * listing connected devices (either all of them or only those with a given serial number), and
 * reading a device's parameters into an SRODeviceItem.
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
    /// Operations on one connected radio.
    /// </summary>
    public interface ISingleRadioOperationService
    {
        Radio CheckRadioIfExistOnServer(string serialNumber);
        /// <summary>
        /// The default of five seconds is compiled into each caller, so changing it affects only
        /// callers rebuilt afterwards; uint rules out a negative timeout.
        /// </summary>
        List<SRODeviceItem> ListConnectedDevicesForSRO(uint timeOutSeconds = 5);
        List<SRODeviceItem> ListConnectedDevicesForSROWithSNo(string serialNumber, uint timeOutSeconds = 5);
        SRODeviceItem ReadRadioParameters(SRODeviceItem deviceItem);
    }
}
