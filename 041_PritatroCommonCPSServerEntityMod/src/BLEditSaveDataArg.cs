/*
 * Carries the data of one edit-and-save request as a serializable data contract: the updated
 * records, relationship changes, sync records keyed by Guid, an optional configuration root node,
 * the impacted top-set UUIDs, changed ancestor summaries, and radio-level values such as the
 * editing radio, flashcode and used PCIs. IsReference = true makes DataContractSerializer keep
 * object identity, so an object referenced from several members is written once. SyncRecords is
 * kept out of XmlSerializer output by XmlIgnore, because that serializer cannot handle
 * dictionaries, but it is still part of the data contract.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.GenericModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Check whether the TOP Record and all the childrens are not conflict with current editing radio uuid.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class BLEditSaveDataArg
    {
        [DataMember]
        public List<DBUpdate> UpdatedRecords
        {
            get;
            set;
        }

        [DataMember]
        public List<RelationshipMap> RelationshipChanges
        {
            get;
            set;
        }

        /// <summary>
        /// to query child records
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Dictionary<Guid, SyncDataSourceRecordDataCarrier> SyncRecords
        {
            get;
            set;
        }

        /// <summary>
        /// Used by import config from radio. Only one root node need to save.
        /// </summary>
        [DataMember]
        public DBNode ConfigurationRootNodeChanges
        {
            get;
            set;
        }

        [DataMember]
        public SyncData SyncData
        {
            get;
            set;
        }

        [DataMember]
        public List<string> AllChangesImpactedTopSetUuids
        {
            get;
            set;
        }

        [DataMember]
        public List<RecordSummary> ChangedAncestorRecordSumaries
        {
            get;
            set;
        }

        [DataMember]
        public string CurrentConfigurationUuid
        {
            get;
            set;
        }

        [DataMember]
        public Guid EditingRadioUuid
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to Update through the initializer. DataContractSerializer creates objects
        /// without running initializers or constructors, so a deserialized instance takes this
        /// value from the payload.
        /// </summary>
        [DataMember]
        public ChangeType ChangeType { get; set; } = ChangeType.Update;

        [DataMember]
        public byte[] RadioFlashcode
        {
            get;
            set;
        }
        
        
        [DataMember]
        public string UsedPCIs
        {
            get;
            set;
        }

        [DataMember]
        public bool UsedPCIsChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BLEditSaveDataArg"/> class.
        /// </summary>
        public BLEditSaveDataArg()
        {
            // Every list and the SyncRecords map start empty, so callers can add to them without
            // null checks. The other reference members stay null until they are assigned.
            this.AllChangesImpactedTopSetUuids = new List<string>();
            this.RelationshipChanges = new List<RelationshipMap>();
            this.UpdatedRecords = new List<DBUpdate>();
            this.ChangedAncestorRecordSumaries = new List<RecordSummary>();
            this.SyncRecords = new Dictionary<Guid, SyncDataSourceRecordDataCarrier>();
        }
    }
}
