using System.ServiceModel;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;

namespace Pritatro.CommonCPS.Server.ServiceModel.CallBack
{
    /// <summary>
    /// The callback contract through which the remote management server pushes events to a client.
    /// </summary>
    public interface IServerCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnServerEvent(ClientEventInfo e);
    }
}
