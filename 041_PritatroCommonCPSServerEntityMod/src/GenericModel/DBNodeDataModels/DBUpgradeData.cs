using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels
{
    /// <summary>
    /// What a database upgrade from one data model version has to do: the versions whose
    /// resolvers run, in order, and the sets that take part.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBUpgradeInfo
    {
        [DataMember]
        public List<DataModelVersionInfo> Versions { get; set; }

        [DataMember]
        public List<string> Sets { get; set; }
    }

    /// <summary>
    /// The top-level sets that the finalize stage walks.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBUpgradeFinalizeInfo
    {
        [DataMember]
        public List<string> TopSets { get; set; }
    }

    /// <summary>
    /// How the sets a resolver reads relate to its master set.
    /// </summary>
    public enum SetRelationshipType
    {
        SameConfig,
        Static
    }

    /// <summary>
    /// A set a resolver needs besides its master set (declared on the resolver class).
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(ResolverSameConfigRelationship))]
    public class DBResolverRelationship
    {
        [DataMember]
        public SetRelationshipType RelationshipType { get; set; }
    }

    /// <summary>
    /// Sets of the same configuration as the master set, by name.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ResolverSameConfigRelationship : DBResolverRelationship
    {
        public ResolverSameConfigRelationship()
        {
            RelationshipType = SetRelationshipType.SameConfig;
        }

        [DataMember]
        public List<string> RelatedSets { get; set; }
    }

    /// <summary>
    /// Asks for the master set records of one version's resolvers, with the sets they relate to.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBUpgradeResolverSetRequest
    {
        [DataMember]
        public string MasterSetType { get; set; }

        [DataMember]
        public DataModelVersionInfo ToVersion { get; set; }

        [DataMember]
        public List<DBResolverRelationship> Relationship { get; set; }
    }

    /// <summary>
    /// Records of one relationship type that a resolver reads beside its master set.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBUpgradeRelatedSets
    {
        [DataMember]
        public SetRelationshipType RelatedType { get; set; }

        [DataMember]
        public List<DBNode> RelatedSets { get; set; }
    }

    /// <summary>
    /// One master set record to resolve to a version, with its related sets.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBUpgradeSet
    {
        public DBUpgradeSet()
        {
            RelatedSets = new List<DBUpgradeRelatedSets>();
        }

        [DataMember]
        public DBNode MasterSet { get; set; }

        [DataMember]
        public DataModelVersionInfo ToVersion { get; set; }

        [DataMember]
        public List<DBUpgradeRelatedSets> RelatedSets { get; set; }
    }

    public enum ConfigRelationshipChangeType
    {
        Add,
        Remove
    }

    /// <summary>
    /// A top record added to or removed from its configuration.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ConfigRelationshipChange
    {
        [DataMember]
        public RecordSummary Record { get; set; }

        [DataMember]
        public ConfigRelationshipChangeType ChangeType { get; set; }
    }

    /// <summary>
    /// What resolving one master set changed, for the server to save.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBResolverSaveData
    {
        [DataMember]
        public DataModelVersionInfo ToVersion { get; set; }

        [DataMember]
        public Guid MasterId { get; set; }

        [DataMember]
        public List<DBUpdate> DBNodeChange { get; set; }

        [DataMember]
        public List<RelationshipMap> RelationshipChange { get; set; }

        [DataMember]
        public List<ConfigRelationshipChange> ConfigRelationshipChanges { get; set; }
    }
}
