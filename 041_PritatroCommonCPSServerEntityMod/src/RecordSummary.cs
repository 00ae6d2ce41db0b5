/*
 * Defines the summaries that describe stored sets and configurations, an equality comparer for
 * them, and small contracts that link records: reference lists, parent/child relationship entries,
 * reference field info and database update notices. Summaries are identified by UUID: GetHashCode
 * hashes the UUID, and Equals also requires the same SetName. A set backed by RecordComparer
 * therefore holds two summaries that share both UUID and SetName as one entry. XmlInclude and
 * KnownType list the extra types, so both the XML serializer and the data-contract serializer
 * accept them where RecordSummary is declared.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Equality comparer for summary sets and dictionaries. It passes equality to the instance's
    /// own Equals and hashing to its GetHashCode, so a RecordSummary matches on UUID plus
    /// SetName.
    /// </summary>
    public sealed class RecordComparer : System.Collections.Generic.IEqualityComparer<IRecordSummary>
    {
        /// <summary>
        /// Identical references, including two nulls, are equal; a null x against a non-null y
        /// gives false, and otherwise x's own Equals decides.
        /// </summary>
        public bool Equals(IRecordSummary x, IRecordSummary y)
        {
            if (ReferenceEquals(x, y)) return true;
            return x != null && x.Equals(y);
        }
        public int GetHashCode(IRecordSummary obj)
        {
            // Delegates to the instance, so hashing stays consistent with Equals: equal summaries
            // share a UUID and therefore a hash.
            return obj.GetHashCode();
        }
    }
    [DataContract(IsReference = true)]
    [Serializable]
    [XmlInclude(typeof(SetSummary))]
    [XmlInclude(typeof(ConfigurationSummary))]
    [XmlInclude(typeof(RSExtentions))]
    [KnownType(typeof(SetSummary))]
    [KnownType(typeof(ConfigurationSummary))]
    [KnownType(typeof(RSExtentions))]
    public class RecordSummary : CloneableObj, IRecordSummary
    {
        [DataMember]
        public string SetName { get; set; }
        [DataMember]
        public string UUID { get; set; }
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public DateTime LastModifiedDate { get; set; }
        [DataMember]
        public byte[] Timestamp { get; set; }
        [DataMember]
        public virtual string RecordType { get; set; }
        [DataMember]
        public virtual int ReferedCount { get; set; }
        [DataMember]
        public RSExtentions Extention { get; set; }

        public override int GetHashCode()
        {
            // With UUID "r1" the hash is "r1".GetHashCode(), the same for every summary with that
            // UUID whatever its SetName; a null or empty UUID falls back to the base hash.
            return string.IsNullOrEmpty(UUID) ? base.GetHashCode() : UUID.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Example: two summaries with UUID "r1" and SetName "Zone" are equal, but the same
            // UUID under SetName "Channel" is not; null or any object that isn't an IRecordSummary
            // gives false.
            if (obj is IRecordSummary)
            {
                IRecordSummary other = obj as IRecordSummary;
                // Compares hash codes and SetName, then the UUID strings when the other side is a
                // RecordSummary, so colliding hashes of different UUIDs do not count as equal.
                return other != null && (other.GetHashCode() == GetHashCode() && other.SetName == SetName)
                    && (!(other is RecordSummary) || ((RecordSummary)other).UUID == UUID);
            }
            return false;

        }
    }
    [DataContract(IsReference = true)]
    [Serializable]
    public class SetSummary :RecordSummary
    {

    }

    [DataContract(IsReference = true)]
    public class ConfigurationSummary : RecordSummary
    {
        [DataMember]
        public string MininumMVO { get; set; }
        [DataMember]
        public DateTime? CreatedDate { get; set; }
        [DataMember]
        public Guid DBNodeUuid { get; set; }
        [DataMember]
        public int RadioCount { get; set; }
        /// <summary>
        /// The getter always returns "Configs" and the setter discards its value, so neither
        /// assignment nor deserialization can change the record type.
        /// </summary>
        [DataMember]
        public override string RecordType { get { return "Configs"; } set { } }
    }

    [DataContract(IsReference = true)]
    public class ReferenceMap
    {
        /// <summary>
        /// Starts with an empty list for instances built in code; DataContractSerializer does not
        /// run constructors, so a deserialized map takes its list from the payload.
        /// </summary>
        public ReferenceMap()
        {
            ReferingRecordList = new System.Collections.Generic.List<RecordSummary>();
        }
        [DataMember]
        public string ReferedUUID { get; set; }
        [DataMember]
        public System.Collections.Generic.List<RecordSummary> ReferingRecordList { get; set; }
    }

    [DataContract(IsReference = true)]
    public class RelationshipMap
    {
        [DataMember]
        public RecordSummary Parent { get; set; }
        [DataMember]
        public RecordSummary Child { get; set; }
        [DataMember]
        public string RelationshipName { get; set; }
        [DataMember]
        public RelationshipModifier RelationshipChange { get; set; }
        [DataMember]
        public int Order { get; set; }
        [DataMember]
        public bool IsNeedSyncBLLData { get; set; }
        [DataMember]
        public bool IsNeedSyncHOptionData { get; set; }
        [DataMember]
        public bool IsNeedCheckRelationShip { get; set; }
    }
    [DataContract(IsReference = true)]
    public class ReferFieldInfo
    {
        [DataMember]
        public string ReferSetName { get; set; }
        [DataMember]
        public string ReferenceUUID { get; set; }
        [DataMember]
        public bool IsEmbeddedSet { get; set; }
    }
    [DataContract(IsReference = true)]
    public class DBUpdate
    {
        [DataMember]
        public DBNode node { get; set; }
        [DataMember]
        public RecordModifier recordModifier { get; set; }
        [DataMember]
        public bool IsIgnoredFieldModified { get; set; }
        [DataMember]
        public System.Collections.Generic.Dictionary<ProductFamily, string> ImpactedProductFamilyAndVersion { get; set; }
    }
}
