/*
 * Asks the user to pick a device for reading, then runs the read command on it. It returns the
 * read result, or null when no device is chosen.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Cps2Exception = Pritatro.Common.LegacyCustomException.Cps2Exception;
using PcrCps2ErrorCodes = Pritatro.Common.LegacyCustomException.PcrCps2ErrorCodes;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class PrepareReadDeviceCommand : CpsCommandBase, IOperationType
    {
        public OperationType OpType { get; } = OperationType.CLIRead;

        public UserOperationType UserOpType { get; } = UserOperationType.Read;

        private readonly ISelectDeviceHandler _selectDeviceHandler;

        private readonly ICommandImplementation _readCommand;

        public PrepareReadDeviceCommand(ISelectDeviceHandler selectDeviceHandler = null, ICommandImplementation readCommand = null)
            : base(null)
        {
            // Defaults use the base class's CpsInternalInstances, so tests can inject their own
            // handler and command.
            _selectDeviceHandler = selectDeviceHandler ?? new SelectDeviceHandler(CpsInternalInstances.Interaction);

            // Without an injected command, the factory's ReadDeviceCommand is used.
            _readCommand = readCommand ?? CommandHandlerFactory.GetCommandHandlerInstance().ReadDeviceCommand;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var device = _selectDeviceHandler.GetDevice(UserOpType);
            if (device != null)
            {
                return _readCommand.Execute(device);
            }
            // No device selected means the read command is never run.
            return null;
        }
    }
}
