/*
 * Models data handed over for synchronization: field items grouped into records, and a SyncData
 * holding whole-configuration records, modified records and option count changes. A record keeps a
 * flat list of its field items plus a per-sync-type grouping and a list of child record IDs, and
 * every change to these or to its entry flag re-runs a consistency check that throws on violation.
 * SummaryFieldDefinition is an attribute tying a field to a source entity type and property.
 */
using Pritatro.Common.LegacyCustomException;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// FieldValue is typed object, so the data contract serializer needs these KnownType entries to
    /// write and read the concrete values it may hold.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXRadioType))]
    [KnownType(typeof(AstroSystemType))]
    [KnownType(typeof(AstroSystemSubType))]
    [KnownType(typeof(List<SyncData_FieldItem>))]
    [KnownType(typeof(LinkType))]
    [KnownType(typeof(MatrixCfsModelType))]
    [KnownType(typeof(RadioFeature))]
    [KnownType(typeof(List<RadioFeature>))]
    [KnownType(typeof(List<PCRDMR3Site>))]
    [KnownType(typeof(PCRSiteSelectionList))]
    [KnownType(typeof(List<PCRSiteSelection>))]
    [KnownType(typeof(List<PCRSiteSelectionItem>))]
    [KnownType(typeof(List<PCRDeviceCertificate>))]
    [Serializable]
    public class SyncData_FieldItem
    {
        public SyncData_FieldItem() { }
        public SyncData_FieldItem(string fieldID, Object fieldValue)
        {
            FieldID = fieldID;
            FieldValue = fieldValue;
            NotAboutConfiguration = false;
        }
        [DataMember]
        public string FieldID { get; set; }
        [DataMember]
        public Object FieldValue { get; set; }
        /// <summary>
        /// If the item is not for configuration, for, Radio table Is_CPS2, and RadioBasicsLog Is_CPS2.
        /// </summary>
        [DataMember]
        public bool NotAboutConfiguration { get; set; } = false;
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class SyncData_Record
    {
        public SyncData_Record()
        {
            IsFNERecSet = false;
            FieldsAndValue = new List<SyncData_FieldItem>();
            _SyncDataReferChildUuids = new List<Guid>();
            _SyncFieldsAndValue = new Dictionary<SyncDataTypes, List<SyncData_FieldItem>>();
        }
        /// <summary>
        /// Only this flat list is serialized; the per-type grouping and the child IDs below are not
        /// data members.
        /// </summary>
        [DataMember]
        public List<SyncData_FieldItem> FieldsAndValue;
        [DataMember]
        public bool IsFNERecSet { get; set; }
        [DataMember]
        public string BLRecSetName { get; set; }
        [DataMember]
        public string BLRecordUuid { get; set; }
        [DataMember]
        public SyncDataTypes TargetEntityType { get; set; }

        private readonly Dictionary<SyncDataTypes, List<SyncData_FieldItem>> _SyncFieldsAndValue;
        /// <summary>
        /// The dictionary is a new one, but its lists are the record's own, so adding to them
        /// changes the grouping without touching FieldsAndValue.
        /// </summary>
        public Dictionary<SyncDataTypes, List<SyncData_FieldItem>> Get_SyncFieldsAndValue()
        {
            return new Dictionary<SyncDataTypes, List<SyncData_FieldItem>>(_SyncFieldsAndValue);
        }
        /// <summary>
        /// The item is stored in both collections before the check, so when the check throws the
        /// item stays recorded. Example: a non-entry record given a second sync type throws here.
        /// </summary>
        public void AddFieldItem(SyncDataTypes syncDataType, SyncData_FieldItem syncData_FieldItem)
        {
            FieldsAndValue.Add(syncData_FieldItem);
            if (!_SyncFieldsAndValue.ContainsKey(syncDataType))
            {
                _SyncFieldsAndValue[syncDataType] = new List<SyncData_FieldItem>();
            }
            _SyncFieldsAndValue[syncDataType].Add(syncData_FieldItem);
            CheckRuleOfSyncRecord();
        }

        /// <summary>
        /// Marked on the private field so both serializers set it directly, without the setter's
        /// rule check; the property is JSON-ignored so the value is not written twice.
        /// </summary>
        [DataMember, JsonProperty("IsEntryForSyncData")]
        private bool _IsEntryForSyncData = false;
        [JsonIgnore]
        public bool IsEntryForSyncData
        {
            get
            {
                return _IsEntryForSyncData;
            }
            // Clearing the flag on a record that already has children or several sync types
            // throws, so set the flag before adding either.
            set
            {
                _IsEntryForSyncData = value;
                CheckRuleOfSyncRecord();
            }
        }

        private readonly List<Guid> _SyncDataReferChildUuids;
        public List<Guid> Get_SyncDataReferChildUuids()
        {
            // Returns a copy, so children can only be added through the checked method below.
            return new List<Guid>(_SyncDataReferChildUuids);
        }
        public void Add_SyncDataReferChildUuids(Guid guidOfChild)
        {
            _SyncDataReferChildUuids.Add(guidOfChild);
            CheckRuleOfSyncRecord();
        }

        /// <summary>
        /// Rule:
        /// 1. Only a entry SyncRecord can either-or having child, or having multiple configurations.
        /// </summary>
        private void CheckRuleOfSyncRecord()
        {
            // Example: an entry record with one child and sync types A and B fails; the same
            // record without the child passes, and a non-entry record passes only with no children
            // and at most one sync type.
            bool errorOccurred = _IsEntryForSyncData && (_SyncDataReferChildUuids.Any() && _SyncFieldsAndValue.Keys.Count > 1);
            errorOccurred |= !_IsEntryForSyncData && _SyncDataReferChildUuids.Any();
            errorOccurred |= !_IsEntryForSyncData && _SyncFieldsAndValue.Keys.Count > 1;
            if (errorOccurred)
            {
                throw new LegacyCommonException(CommonErrorCode.SyncLogicError, "Only a entry SyncRecord can either-or having child, or having multiple SyncType.");
            }
        }

    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class SyncData
    {
        [DataMember]
        public string ConfigUuid { get; set; }
        [DataMember]
        public List<SyncData_Record> RecordsOfOneWholeConfiguration { get; set; }
        [DataMember]
        public List<SyncData_Record> ModifiedRecords { get; set; }
        public bool IsBLLDataNeedToSync
        {
            get
            {
                // True when either list is non-null and holds at least one record.
                return RecordsOfOneWholeConfiguration != null && RecordsOfOneWholeConfiguration.Any()
                    || ModifiedRecords != null && ModifiedRecords.Any();
            }
        }
        public bool IsNeedSyncData => IsBLLDataNeedToSync || IsOptionListNeededToSync;

        public SyncData()
        {
            ModifiedRecords = new List<SyncData_Record>();
            RecordsOfOneWholeConfiguration = new List<SyncData_Record>();
        }

        [DataMember]
        public Dictionary<int, int> OptionCountChanges { get; set; }

        /// <summary>
        /// Dictionary structure is <RecSetName, <OptionDesItem, Count>>.
        /// </summary>
        [DataMember]
        public Dictionary<string, Dictionary<OptionDesItem, int>> RecordCountChange { get; set; }

        public bool IsOptionListNeededToSync
        {
            get
            {
                // A non-null OptionCountChanges counts even when empty, while RecordCountChange
                // must hold at least one entry; with both null this is false.
                return OptionCountChanges != null || (RecordCountChange != null && RecordCountChange.Any());
            }
        }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class SubmitLicenseRequest
    {
        [DataMember]
        public Radio Radio { get; set; }

        [DataMember]
        public List<RadioFeatureRequest> Requests { get; set; }

        [DataMember]
        public byte[] TargetFlashCode { get; set; }

        [DataMember]
        public byte[] CapacityResponse { get; set; }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class SummaryFieldDefinition : Attribute
    {
        public Type SourceEntityType { get; set; }

        public string SourceEntityPropertyName { get; set; }

        public SummaryFieldDefinition(string columnName, Type type)
        {
            this.SourceEntityPropertyName = columnName;
            this.SourceEntityType = type;
        }

        public bool IsTypeMatched(Type sourceEntityType)
        {
            bool t = false;
            // Matches the exact type or any class deriving from it; a class that only implements
            // SourceEntityType as an interface does not match, since IsSubclassOf ignores
            // interfaces.
            if (sourceEntityType == SourceEntityType || sourceEntityType.IsSubclassOf(SourceEntityType)) t = true;
            return t;
        }
    }
}
