using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Server Version
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable()]
    public class ServerVersion
    {
        /// <summary>
        /// Gets or sets support server version ID.
        /// </summary>
        [DataMember]
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets support server version RM version.
        /// </summary>
        [DataMember]
        public string RMVersion { get; set; }

        /// <summary>
        /// Gets or sets support server version CPS version.
        /// </summary>
        [DataMember]
        public string ProductVersion { get; set; }
    }

    /// <summary>
    /// Client system version.
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable()]
    public class ClientVersion
    {
        /// <summary>
        /// Gets or sets the RM version for client.
        /// </summary>
        [DataMember]
        public string ClientRMVersion { get; set; }

        /// <summary>
        /// Gets or sets the CP versions for client.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> ClientCpVersion { get; set; }

        /// <summary>
        /// Gets or sets the RM versions for server which is compatible with current client.
        /// </summary>
        [DataMember]
        public List<string> CompatibleServerRMVersions { get; set; }
    }
}
