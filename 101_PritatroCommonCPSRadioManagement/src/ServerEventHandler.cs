using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>Carries an event the server pushes to this client.</summary>
    public delegate void ServerEventHandler(ClientEventInfo e);

    /// <summary>Reports why the server and this client cannot work together.</summary>
    public delegate void IncompatibilityHandler(CommonErrorCode errorCode);
}
