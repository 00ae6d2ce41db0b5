/*
 * Two-phase password step. DoWork checks the product family for the archive and then computes its
 * password hash, which it stores on the parent. RunWorkerCompleted runs only if DoWork raised no
 * error. It queries the archive info, builds a PasswordContext and passes it to the password
 * validator together with the progress bar service, timed as "[Validate Password]".
 */
using System.ComponentModel;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal class ValidatePasswordWorker : CpsWorker<IArchiveOperation>, IBackgroundWorkerHandler
    {
        public string Name { get; } = @"[Generate Password Hash]";

        public ValidatePasswordWorker(System.Func<IArchiveOperation> getParentHandler) : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler
                .CpsInternalInstances
                .PerformanceMeasurer
                ?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                //for tanapa project, need validate first as model name will be udpated after tanapa updated
                ParentHandler.CpsInternalInstances.CpsValidationService.ValidateProductFamily(
                    ParentHandler.ArchiveGuid,
                    ParentHandler.UserOpType);
                // Stored on the parent because RunWorkerCompleted reads it from there rather than
                // receiving it from DoWork.
                ParentHandler.PasswordHash = ParentHandler.CpsInternalInstances.CpsOperation.GeneratePasswordHash(
                    ParentHandler.ArchiveGuid);
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the family check or hash generation threw, e.Error is set and password validation
            // is skipped.
            if (e.Error == null)
            {
                using (
                    ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(
                        ParentHandler.OpType,
                        "[Validate Password]")))
                {
                    ValidatePassword(ParentHandler.ArchiveGuid, ParentHandler.PasswordHash);
                }
            }
        }

        private void ValidatePassword(System.Guid archiveGuid, string passwordHash)
        {
            var archInfo = ParentHandler.CpsInternalInstances.CpsOperation.QueryArchiveInfo(archiveGuid);
            // When the archive holds no device info, a minimal one carrying only the radio serial
            // number is built (with its region for the radio type that carries one, as the program
            // and clone commands build it); that serial is null when there is no radio.
            var device = archInfo.DeviceInfo ?? (archInfo.Radio is Server.EntityModel.MatrixRadio matrixRadio
                ? new Pritatro.Common.Communication.CommonUtil.PCRDeviceInfo { SerialNumber = matrixRadio.SerialNumber, Region = (byte)matrixRadio.RegionName.Value }
                : new Pritatro.Common.Communication.CommonUtil.DeviceInfo { SerialNumber = archInfo.Radio?.SerialNumber });

            // The context bundles the user operation type, the device, the archive Guid and the
            // hash computed in DoWork.
            var passwordContext = new PasswordContext
            {
                Operation = ParentHandler.UserOpType,
                Device = device,
                XpbaGuid = archiveGuid,
                PasswordHash = passwordHash
            };

            ParentHandler.CpsInternalInstances.PasswordValidator.ValidatePassword(passwordContext,
                ParentHandler.CpsInternalInstances.ProgressBarService);
        }
    }
}
