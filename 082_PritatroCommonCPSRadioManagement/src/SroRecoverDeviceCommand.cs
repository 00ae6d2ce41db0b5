/*
 * Reruns the upgrade command's flow as a firmware recovery by overriding four of its steps: how
 * the firmware choice is built, the job context, the device call, and the error reported.
 * CreateWriteJobContext marks both the job context and the inherited isFirmwareRecover flag, so
 * base-class code that reads them can tell a recovery from an upgrade.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class SroRecoverDeviceCommand : SroUpgradeDeviceCommand
    {
        protected override void HandleError()
        {
            // Reports failures with the SROWriteDeviceFailNoNeedUpgrade code, passed through
            // SroUtility's single-radio exception handler.
            LegacyCommonException commonException = new LegacyCommonException(CommonErrorCode.SROWriteDeviceFailNoNeedUpgrade);
            SroUtility.Instance.HandleSingleRadioOperationException(commonException);
        }
        protected override SelectFirmwareContext GenerateSelectFirmwareContext(ObservableCollection<RadioBase> selectedRadioCollection)
        {
            return LocalService.GenerateSelectRecoverFirmwareContext(selectedRadioCollection.ToList());
        }
        protected override ScheduleJobContext CreateWriteJobContext(Radio upgradedRadio)
        {
            // The base class builds the full upgrade context; only the recovery flag is added on
            // top.
            ScheduleJobContext context = base.CreateWriteJobContext(upgradedRadio);
            context.IsFirmwareRecoverJob = true;
            isFirmwareRecover = true;
            return context;
        }

        protected override bool UpdateDevice(SROSelectRadioContext context, SelectFirmwareContext selectFirmwareContext)
        {
            return SroUtility.Instance.RecoverDevice(context, selectFirmwareContext);
        }
    }
}
