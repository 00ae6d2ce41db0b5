/*
 * Reads a device. It opens a read connection and validates the device with a password context. It
 * then starts a new top-level performance measurement tagged with device info and the PCR region,
 * and delegates to the read handler. It returns false on a wrong argument count or failed
 * validation. Exceptions mark the current measurement failed; those outside CommonException and
 * Cps2Exception become ReadFail.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications;
using Cps2Exception = Pritatro.Common.LegacyCustomException.Cps2Exception;
using Cps2ErrorCodes = Pritatro.Common.LegacyCustomException.Cps2ErrorCodes;
using PcrCps2ErrorCodes = Pritatro.Common.LegacyCustomException.PcrCps2ErrorCodes;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class ReadDeviceCommand : CpsCommandBase
    {
        private readonly IReadDeviceHandler _readDeviceHandler;

        public ReadDeviceCommand(IReadDeviceHandler readDeviceHandler = null, IEltazoHandlerProvider eltazoHandlerProvider = null)
            : base(null)
        {
            // Without an injected provider, one is created from the command's IsCPSLite flag.
            eltazoHandlerProvider = eltazoHandlerProvider ?? new EltazoHandlerProvider(IsCPSLite);
            _readDeviceHandler = readDeviceHandler ?? new ReadDeviceHandler(CpsInternalInstances, null, eltazoHandlerProvider);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Exactly one argument, the DeviceInfo, is expected; otherwise it returns false
            // without touching any device.
            if (paras.Length != 1)
            {
                return false;
            }

            try
            {
                var connectHandler = _readDeviceHandler.ConnectHandler;

                var device = paras[0] as DeviceInfo;
                // The as-cast can yield null. Auth info is only created when connection info
                // exists.
                if (device?.ConnectionInfo != null)
                {
                    connectHandler.CreateAuthInfo(device);
                }

                DeviceInfo connectedDevice = null;
                connectedDevice = connectHandler.OpenConnection(device, RadioOperation.Read);
                // The same context goes to ValidateDevice and ExecuteReading, so anything
                // validation puts into it reaches the reading step.
                var pContext = new PasswordContext()
                {
                    Operation = _readDeviceHandler.UserOpType,
                    Device = connectedDevice,
                };

                // A null connected device short-circuits before validation, giving false.
                if (connectedDevice != null && connectHandler.ValidateDevice(connectedDevice, _readDeviceHandler.UserOpType, pContext))
                {
                    var operationInfo = new OperationInfo(_readDeviceHandler.OpType);
                    // Replaces the shared measurer with a fresh one for this read, so later Fail
                    // calls in the catches mark this read.
                    _readDeviceHandler.CpsInternalInstances.UpdatePerformanceMeasurer(PerformanceMeasure.StartNew(operationInfo.AddDeviceInfoToParameters(connectedDevice)));
                    if (connectedDevice is PCRDeviceInfo pcrDevice)
                    {
                        // An Unknown region throws NotSupportRegion. The catches below mark the
                        // measurement failed and rethrow it.
                        if (pcrDevice.Region == (int)RegionName.Unknown)
                        {
                            var message = $"Not supported region: {pcrDevice.Region}";
                            throw new Cps2Exception(PcrCps2ErrorCodes.NotSupportRegion, message);
                        }

                        // The region's enum name, not its number, is stored as a parameter.
                        operationInfo.AddOrUpdateParameter(nameof(RegionName), ((RegionName)pcrDevice.Region).ToString());
                    }

                    return _readDeviceHandler.ExecuteReading(pContext);
                }
                return false;
            }
            catch (CommonException ex)
            {
                // CommonException is rethrown unchanged after marking the measurement failed.
                CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.Fail(ex);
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
                // Any other exception is wrapped as ReadFail.
                throw new Cps2Exception(Cps2ErrorCodes.ReadFail, ex);
            }
        }
    }
}
