using System.Collections.Generic;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    /// <summary>
    /// Recover command for a connected radio: writes the chosen package again, carrying over the
    /// codeplug read from the radio. PrepareRecoverDeviceCommand asks for confirmation first.
    /// </summary>
    internal class RecoverDeviceCommand : UpdateCommandBase
    {
        public override OperationType OpType { get; } = OperationType.Recovery;

        public override UserOperationType UserOpType { get; } = UserOperationType.Recover;

        public RecoverDeviceCommand()
        {
            Title = Resources.RMC_Title_Recover;
        }

        /// <summary>
        /// The radio is checked against the data read from it, as for an update.
        /// </summary>
        protected override void ValidateDevice(PbaObject pba)
        {
            var xpbaId = CpsInternalInstances.CpsOperation.AddXpbaData(DeviceInfo, pba);
            CpsInternalInstances.CpsValidationService.ValidateDevice(xpbaId);
            CpsInternalInstances.CpsOperation.RemoveXpbaData(xpbaId);
        }

        protected override RadioUpgradeResult Preserve(KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package)
        {
            return CpsInternalInstances.FeatureOperations.RecoverRadio(sourceCodeplug, package);
        }
    }
}
