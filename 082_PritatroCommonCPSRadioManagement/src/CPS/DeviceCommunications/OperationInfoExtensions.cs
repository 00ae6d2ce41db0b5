using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    /// <summary>
    /// Records the connected device on a measured operation, the way the compile step does.
    /// </summary>
    internal static class OperationInfoExtensions
    {
        public static OperationInfo AddDeviceInfoToParameters(this OperationInfo operationInfo, DeviceInfo deviceInfo)
        {
            return operationInfo
                .AddOrUpdateParameter("SerialNumber", deviceInfo.SerialNumber)
                .AddOrUpdateParameter("ModelNumber", deviceInfo.ModelNumber + "_" + deviceInfo.TanapaNumber);
        }
    }
}
