/*
 * Command that programs a device with the configuration carried by a ProgramDeviceContext. The
 * handler validates and prepares first; only then does programming run. It returns the programming
 * result, or the handler's configuration when validation declines. The connection is closed on
 * every outcome.
 */
using Cps2Exception = Pritatro.Common.LegacyCustomException.Cps2Exception;
using PcrCps2ErrorCodes = Pritatro.Common.LegacyCustomException.PcrCps2ErrorCodes;
using Pritatro.Common.CustomException;
using System;
using System.Linq;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    public class WriteDeviceCommand : CpsCommandBase
    {
        private readonly IWriteDeviceHandler _writeDeviceHandler;

        public WriteDeviceCommand(IWriteDeviceHandler writeDeviceHandler = null, IEltazoHandlerProvider eltazoHandlerProvider = null)
            : base(null)
        {
            // Without an injected provider, one is created from IsCPSLite; the handler default is
            // built around it.
            eltazoHandlerProvider = eltazoHandlerProvider ?? new EltazoHandlerProvider(IsCPSLite);
            _writeDeviceHandler = writeDeviceHandler ?? new WriteDeviceHandler(CpsInternalInstances, null, null, eltazoHandlerProvider);
        }

        public override bool CanExecute(params object[] paras)
        {
            // Requires at least one argument whose first is a ProgramDeviceContext with a non-null
            // Config.
            return paras?.Any() == true && (paras[0] as ProgramDeviceContext)?.Config != null;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The as-cast yields null for any other type, which leaves the handler with a null
            // Configuration.
            var context = paras[0] as ProgramDeviceContext;

            try
            {
                _writeDeviceHandler.Configuration = context?.Config;
                if (_writeDeviceHandler.ValidateAndPrepare(context))
                {
                    return _writeDeviceHandler.ExecuteProgramming();
                }
                // When ValidateAndPrepare returns false, the handler's configuration is returned
                // instead of a programming result.
                return _writeDeviceHandler.Configuration;
            }
            catch (CommonException ex)
            {
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(ex);
                // CommonException and Cps2Exception are rethrown as they are after marking the
                // measurement failed.
                throw;
            }
            catch (Cps2Exception cps2ex)
            {
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(cps2ex);
                throw;
            }
            catch (Exception ex)
            {
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(ex);
                // Any other exception is wrapped as ProgramFail.
                throw new Cps2Exception(Cps2ErrorCodes.ProgramFail, ex);
            }
            finally
            {
                // Closes the connection after success, after declined validation and after
                // exceptions alike.
                _writeDeviceHandler.ConnectHandler.CloseConnection();
            }
        }
    }
}
