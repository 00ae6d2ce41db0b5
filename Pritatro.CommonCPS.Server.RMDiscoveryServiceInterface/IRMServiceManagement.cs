using System.Collections.Generic;
using System.ServiceModel;

namespace Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface
{
    /// <summary>
    /// The management operations of the server's discovery service ("RMDiscoveryServer"), reached
    /// through a channel that SamlTokenHelper.CreateClientChannelEx2 builds.
    /// </summary>
    [ServiceContract]
    public interface IRMServiceManagement
    {
        /// <returns>0 when the password was changed; any other value is a failure.</returns>
        [OperationContract]
        int ChangePassword(string oldPassword, string newPassword);

        [OperationContract]
        List<SystemKeyOperationResult> UpLoadSystemKeys(List<SystemKeyPermissionData> syskeyPermissions);
    }
}
