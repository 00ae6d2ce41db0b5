/*
 * Picks the source radio for a clone and then hands off to the clone command. ExecuteCmd looks up
 * the archive named by the context and builds device info describing the archived radio. It lets
 * the select-device handler return the radio to program, stores that on the context as
 * ConnectedDeviceInfo, and executes the clone command with the same context. A null context or a
 * null selection ends the command with null.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// Command for prepare cloning source radio device. Show select device and user need select programmable radio.
    /// </summary>
    public class PrepareCloneDeviceCommand : CpsCommandBase
    {
        private readonly ISelectDeviceHandler _selectDeviceHandler;
        private readonly ICommandImplementation _cloneCommand;

        /// <summary>
        /// The constructor of PrepareCloneDeviceCommand.
        /// </summary>
        public PrepareCloneDeviceCommand(ISelectDeviceHandler selectDeviceHandler = null, 
            ICommandImplementation cloneCommand = null)
        {
            // Defaults come from the shared interaction service and from the command handler
            // factory's CloneDeviceCommand, so callers can substitute either.
            _selectDeviceHandler = selectDeviceHandler ?? new SelectDeviceHandler(this.CpsInternalInstances.Interaction);
            _cloneCommand = cloneCommand ?? CommandHandlerFactory.GetCommandHandlerInstance().CloneDeviceCommand;
        }

        /// <inheritdoc />
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = paras[0] as ProgramDeviceContext;
            if (context != null)
            {
                ArchiveInfo radio = this.CpsInternalInstances.CpsOperation.QueryArchiveInfo(context.ArchiveGuid);
                var programmingRadio = radio.DeviceInfo;
                // When the archive has a Radio, fresh device info replaces the archive's
                // DeviceInfo and is filled from that Radio. Otherwise the archive's DeviceInfo is
                // passed on as it is.
                if (radio.Radio != null)
                {
                    if (radio.Radio is MatrixRadio)
                    {
                        // A MatrixRadio needs PCRDeviceInfo so that its region can be carried
                        // along as a byte.
                        programmingRadio = new PCRDeviceInfo();
                        (programmingRadio as PCRDeviceInfo).Region = (byte)radio.Radio.RegionName.Value;
                    }
                    else
                    {
                        programmingRadio = new DeviceInfo();
                    }

                    programmingRadio.SerialNumber = radio.Radio.SerialNumber;
                    programmingRadio.ModelNumber = radio.Radio.ModelNumber;
                    // Dots are removed from the codeplug version, so 12.03.05 becomes 120305.
                    programmingRadio.CodeplugVersion = radio.Radio.WorkingCodeplug.CodeplugVersion.Replace(".", string.Empty);
                }

                var programmingInfo = this._selectDeviceHandler.GetCloneDevice(programmingRadio);
                // A null result, such as when no radio is chosen, skips cloning and the command
                // returns null.
                if (programmingInfo != null)
                {
                    // A source radio whose serial number is ten zeros is rejected with
                    // CloningSourceRadioIsZeroId before any cloning starts.
                    if (programmingInfo.SerialNumber == "0000000000")
                    {
                        throw new Cps2Exception(Cps2ErrorCodes.CloningSourceRadioIsZeroId, programmingInfo.SerialNumber);
                    }

                    context.ConnectedDeviceInfo = programmingInfo;
                    // The clone command's result is passed back as this command's result.
                    return this._cloneCommand.Execute(context);
                }
            }

            return null;
        }

        /// <inheritdoc />
        public override bool CanExecute(params object[] paras)
        {
            if (paras != null && paras.Length != 0)
            {
                var context = paras[0] as ProgramDeviceContext;
                return context?.Config != null;
            }

            return false;
        }
    }
}
