using Pritatro.CommonCPS.Server.EntityModel.CallBacks;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Handles one server event of a notification (its type and payload).
    /// </summary>
    public delegate void ClientEventHandler(ClientEventEntry eventEntry);
}
