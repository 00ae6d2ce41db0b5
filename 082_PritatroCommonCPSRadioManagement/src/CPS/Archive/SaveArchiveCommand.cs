/*
 * Saves a Configuration as an extended archive. paras must hold [0] the Configuration and [1] the
 * target path, plus [3] a string and [4] a byte array for the .xctb writer; [2] is not read. A
 * missing path, a non-Configuration first argument, or fewer than five arguments for .xctb returns
 * false. An empty path or any other extension throws a CPS2 error. Exceptions follow the same
 * mark-failed and rethrow-or-wrap pattern as opening, and the measurer is stopped in finally.
 */
using System;
using System.IO;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal class SaveArchiveCommand : CpsCommandBase, IOperationType
    {
        public override bool CanExecute(params object[] paras)
        {
            // True only for a non-null, non-empty paras whose first element is a Configuration.
            return !(paras == null || paras.Length == 0 || !(paras[0] is Configuration));
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var operationInfo = new OperationInfo(OpType);
            // The measurement starts before the arguments are checked, so even the early false
            // returns pass through the Stop in finally.
            CpsInternalInstances.UpdatePerformanceMeasurer(PerformanceMeasure.StartNew(operationInfo));
            try
            {
                // A null path returns false here, but an empty string gets past this check and
                // later raises SaveXpaPathEmpty.
                if (paras.Length < 2 || paras[1] == null)
                {
                    return false;
                }

                var config = paras[0] as Configuration;

                if (config == null)
                {
                    return false;
                }

                var filePath = paras[1] as string;

                // Parameters are recorded before the path is validated. ModelNumber "M1" with
                // TanapaNo "T2" gives "M1_T2". CodeplugVersion drops its first character and
                // removes the dots, so "R01.02.03" becomes "010203". A radio that is not a
                // MatrixRadio fails the cast and ends up as SaveArchiveUnknownError.
                CpsInternalInstances
                    .PerformanceMeasurer
                    .OperationInfo
                    .AddOrUpdateParameter("paras", string.Join(",", paras))
                    .AddOrUpdateParameter("ModelNumber", config.Radio.ModelNumber + "_" + ((Pritatro.CommonCPS.Server.EntityModel.MatrixRadio)(config.Radio)).TanapaNo)
                    .AddOrUpdateParameter("CodeplugVersion", config.BLDocument.CodeplugVersion.Remove(0, 1).Replace(".", ""))
                    .AddOrUpdateParameter("SerialNumber", config.Radio.SerialNumber)
                    .AddOrUpdateParameter("FilePath", filePath)
                    .AddOrUpdateParameter("RegionName", config.Radio.RegionName.ToString())
                    .Success();

                if (string.IsNullOrEmpty(filePath))
                {
                    throw new Pritatro.Common.LegacyCustomException.Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.SaveXpaPathEmpty,
                        nameof(filePath));
                }
                
                // The extension check ignores case, so ".XCTB" is accepted as well.
                if ((Path.GetExtension(filePath)).Equals(".xctb", StringComparison.OrdinalIgnoreCase))
                {
                    if (paras.Length < 5)
                    {
                        return false;
                    }

                    // paras[3] and paras[4] are cast directly; an element of the wrong type throws
                    // InvalidCastException, which is wrapped as an unknown save error.
                    return CpsInternalInstances.ArchiveHandler.SaveConfiguarationAsExtendedArchiveFormat(config,
                        filePath, (string)paras[3], (byte[])paras[4]);
                }

                // Reached for every extension other than .xctb, including a path with no
                // extension.
                throw new Pritatro.Common.LegacyCustomException.Cps2Exception(
                    Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.ArchiveExtensionInvalid,
                    filePath);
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
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(exception);
                throw new Pritatro.Common.LegacyCustomException.Cps2Exception(
                Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.SaveArchiveUnknownError, exception);
            }
            finally
            {
                CpsInternalInstances.PerformanceMeasurer?.Stop();
            }
        }

        public OperationType OpType { get; } = OperationType.ArchiveSave;

        public UserOperationType UserOpType { get; } = UserOperationType.ArchiveSave;
    }
}
