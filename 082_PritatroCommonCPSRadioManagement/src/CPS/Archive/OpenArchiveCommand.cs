/*
 * Opens the archive file whose path arrives in paras[0]. It works out the operation and archive
 * types from the path, starts a performance measurement, and gets the matching ArchiveOperation
 * from the creator. It then runs that operation's Open and returns an ArchiveContext with the
 * success flag and file lock. Common and CPS2 exceptions are marked as failed on the measurement
 * and rethrown unchanged; any other exception is wrapped as OpenArchiveUnknownError. The finally
 * block stops the measurer whatever the outcome.
 */
using System;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal class OpenArchiveCommand : CpsCommandBase, IOperationType
    {
        protected override object ExecuteCmd(params object[] paras)
        {

            try
            {
                // A missing, non-string or empty first argument raises ParameterNULL. A null paras
                // array throws NullReferenceException here, which ends up wrapped as an unknown
                // open error.
                if (paras.Length < 1 || string.IsNullOrEmpty(paras[0] as string))
                {
                    throw CommonBase.Utility.CpsCommonErrorWrapFactory.Create(
                        Pritatro.Common.LegacyCustomException.CommonErrorCode.ParameterNULL,
                        GetType().ToString());
                }

                var filePath = (string)paras[0];


                // Each call overwrites OpType with the type derived from the path; the initializer
                // value ArchiveOpenArchive applies only until the first execution.
                OpType = ArchiveUtilities.GetOperationType(filePath);

                OperationInfo opInfo = new OperationInfo(OpType);                
                // The measurement starts already marked as successful, and a catch block turns it
                // into a failure.
                CpsInternalInstances.UpdatePerformanceMeasurer(PerformanceMeasure.StartNew(opInfo.Success()));

                //on case of we cannot access parent property on the background worker, so we set the global config for progressbar service.
                CpsInternalInstances.ProgressBarService.SuccessfulMessage = Resources.CPS2_Open_Successful;
                var cpsArchiveType = ArchiveUtilities.GetArchiveType(filePath);

                // The creator may return null; then nothing is opened, isSuccessful stays false
                // and FileLock is null.
                var archiveOperation = CpsInternalInstances.ArchiveOperationCreator.CreateArchiveOperation(cpsArchiveType, OpType, UserOpType);
                bool isSuccessful = false;

                if (archiveOperation != null)
                {
                    archiveOperation.FilePath = filePath;
                    isSuccessful = archiveOperation.Open();
                }

                // The protection button is set to Lock only after a successful open of an archive
                // type other than Cps2Dat.
                if (!(cpsArchiveType == Cps2ArchiveTypes.Cps2Dat) && isSuccessful)
                {
                    Interaction.ChangeArchiveProtectionButtonState(ArchiveProtectionState.Lock);
                }

                return new ArchiveContext()
                {
                    Successful = isSuccessful,
                    FileLock = archiveOperation?.FileLock
                };
            }
            catch (CommonException exception) //handle BL and CL common exceptions
            {
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(exception);
                throw;
            }
            catch (Pritatro.Common.LegacyCustomException.Cps2Exception exception) //handle CPS2 errors
            {
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(exception);
                throw;
            }
            catch (Exception exception) //other exception, treat it as unknown errors
            {
                // Exceptions that are neither CommonException nor Cps2Exception are wrapped, so
                // callers only see those two families.
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(exception);
                throw new Pritatro.Common.LegacyCustomException.Cps2Exception(
                    Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.OpenArchiveUnknownError,
                    exception);
            }                
            finally
            {
                CpsInternalInstances.PerformanceMeasurer?.Stop();
            }
        }

        public OperationType OpType { get; private set; } = OperationType.ArchiveOpenArchive;

        public UserOperationType UserOpType { get; } = UserOperationType.ArchiveOpen;
    }
}
