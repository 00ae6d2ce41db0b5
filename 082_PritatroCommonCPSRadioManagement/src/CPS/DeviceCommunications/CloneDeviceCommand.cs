/*
 * Clones a device configuration onto a radio by delegating to a clone-device handler. CanExecute
 * accepts only a first argument that is a ProgramDeviceContext with a Config. ExecuteCmd asks the
 * handler to validate and prepare that context and, only if it agrees, to program the radio,
 * returning the handler's result or null. Failures are recorded on the current performance
 * operation, and the handler's connection is closed after every attempt.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CPS.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// The cps clone device command.
    /// </summary>
    public class CloneDeviceCommand : CpsCommandBase
    {
        private readonly ICloneDeviceHandler _cloneDeviceHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloneDeviceCommand"/> class.
        /// </summary>
        public CloneDeviceCommand(ICloneDeviceHandler cloneDeviceHandler = null, IEltazoHandlerProvider eltazoHandlerProvider = null)
        {
            // Callers may inject a handler or provider. The default provider is chosen by whether
            // this command runs as CPS Lite.
            eltazoHandlerProvider = eltazoHandlerProvider ?? new EltazoHandlerProvider(this.IsCPSLite);
            this._cloneDeviceHandler = cloneDeviceHandler ?? new CloneDeviceHandler(this.CpsInternalInstances, null, null, eltazoHandlerProvider);
        }

        /// <inheritdoc />
        public override bool CanExecute(params object[] paras)
        {
            if (paras != null && paras.Any())
            {
                var context = paras[0] as ProgramDeviceContext;
                return context?.Config != null;
            }

            return false;
        }

        /// <inheritdoc />
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = paras[0] as ProgramDeviceContext;
            try
            {
                // When preparation returns false, no programming is attempted and the command
                // returns null.
                if (this._cloneDeviceHandler.ValidateAndPrepare(context))
                {
                    return this._cloneDeviceHandler.ExecuteProgramming(context);
                }
                return null;
            }
            catch (CommonException ex)
            {
                // Known exception types are marked as failed on the current operation and rethrown
                // unchanged. These catches must stay ahead of the general one.
                this.CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(ex);
                throw;
            }
            catch (Cps2Exception ex)
            {
                this.CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(ex);
                throw;
            }
            catch (Exception ex)
            {
                this.CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(ex);
                // Any other exception is marked as failed and then rethrown as a Cps2Exception
                // with ProgramRadioException, with the original passed along.
                throw new Cps2Exception(Cps2ErrorCodes.ProgramRadioException, ex);
            }
            finally
            {
                // Runs on success, on a false preparation and on every exception path, so the
                // connection is not left open.
                this._cloneDeviceHandler.ConnectHandler.CloseConnection();
            }
        }
    }
}
