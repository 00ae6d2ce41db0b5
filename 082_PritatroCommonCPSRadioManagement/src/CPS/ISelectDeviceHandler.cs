namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    using System.Collections.Generic;
    using CommonBase.Utility;
    using UIModels;
    using global::Pritatro.Common.Communication.CommonUtil;

    /// <summary>
    /// Finds the connected device to read, write, clone or license, asking the user to choose when
    /// there are several.
    /// </summary>
    public interface ISelectDeviceHandler
    {
        ObservableCollectionFast<DeviceUiModel> ConvertToDeviceUiModel(IList<DeviceInfo> devices);

        DeviceInfo GetDevice(UserOperationType operation);

        DeviceInfo GetCloneDevice(DeviceInfo archiveDevice);
    }
}
