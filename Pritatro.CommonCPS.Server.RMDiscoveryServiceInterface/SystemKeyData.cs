using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface
{
    /// <summary>
    /// One system key with its permissions, sent up by UpLoadSystemKeys. No caller reads or sets a
    /// member yet.
    /// </summary>
    [DataContract]
    public class SystemKeyPermissionData
    {
    }

    /// <summary>
    /// The server's answer for one uploaded system key. No caller reads a member yet.
    /// </summary>
    [DataContract]
    public class SystemKeyOperationResult
    {
    }
}
