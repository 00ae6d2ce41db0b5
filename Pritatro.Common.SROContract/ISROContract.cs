using System.Collections.Generic;
using System.ServiceModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Parameters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.Common.SROContract
{
    /// <summary>
    /// The single-radio-operation service on this computer (SroAccessor): the radios connected
    /// over a connection type, and the parameters read from one of them.
    /// </summary>
    [ServiceContract]
    public interface ISROContract
    {
        [OperationContract]
        List<DeviceInfoSummary> ListConnectedDevices(ConnectionType connectionType, PACType pac);

        [OperationContract]
        RadioParameterPairs ReadRadioParameters(ConnectionType connectionType, string serialNumber);
    }
}
