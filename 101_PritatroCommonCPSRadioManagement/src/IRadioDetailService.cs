/*
 * Declares radio-detail operations for restoring historical jobs: validating a restore before it
 * is scheduled, correcting a historical codeplug against validated fields and PBA bytes, and a
 * PAC-specific restore check.
 */
using System;
using System.Collections.Generic;

using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IRadioDetailService : IService
    {
        bool ValidateRestore_PreSchedule(IList<HistoricalJob> selectedItems, RadioBase device, RadioDetails radioDetail, out String error);

        /// <summary>
        /// The out flag reports whether the restore job's PBA cannot be modified directly.
        /// </summary>
        Codeplug FixIncorrectData_OfHistoricalCodeplug(Codeplug restoreJob_Codeplug, List<ValidatedField> validateEntitySet,
            byte[] historical_xPbaBytes, out bool restoreJob_PbaCanNotBeDirectlyModified);

        void PacSpecial_Validate_AllowRestore(Radio radio, Pritatro.Common.Communication.Pba.PbaObject historical_PbaObject, Pritatro.Common.Communication.CommonUtil.DeviceInfo historical_DeviceInfo, Pritatro.Common.Communication.Pba.PbaObject current_PbaObject);
    }
}
