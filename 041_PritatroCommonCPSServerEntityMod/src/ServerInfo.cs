/*
 * Bundles the server version, the migration record and the database upgrade version into one
 * reference-preserving data contract that also supports binary serialization.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ServerInfo
    {
        [DataMember]
        public ServerVersion ServerVersion { get; set; }
        [DataMember]
        public MigrationInfo MigrationRecord { get; set; }
        [DataMember]
        public DBUpgradeVersionInfo DBUpgradeVersionInfo { get; set; }
    }
}
