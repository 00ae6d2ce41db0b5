using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs
{
    /// <summary>
    /// A top set saved as a new set: the option and name, the set count limits per product
    /// family, the changes to save with it, and the configuration open at the time.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SaveAsArgs
    {
        [DataMember]
        public Guid TopSetUuid { get; set; }

        [DataMember]
        public CopySetOptions Option { get; set; }

        [DataMember]
        public string NewSetName { get; set; }

        [DataMember]
        public IList<KeyValuePair<ProductFamily, int>> MaxSetCountList { get; set; }

        [DataMember]
        public BLEditSaveDataArg SaveData { get; set; }

        [DataMember]
        public bool IsNeedToSyncData { get; set; }

        [DataMember]
        public HashSet<string> SharableSetTypes { get; set; }

        [DataMember]
        public Guid CurrentConfigGuid { get; set; }

        [DataMember]
        public RecordSummary CurrentConfigurationSummary { get; set; }
    }

    /// <summary>
    /// What the server answers on a set's save-as: whether it worked, the records it wrote, and
    /// on failure the error's resource id, its text and the configuration it concerns.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SaveAsResult
    {
        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public IList<RecordSummary> Summaries { get; set; }

        [DataMember]
        public string ErrorId { get; set; }

        [DataMember]
        public string ErrorMsg { get; set; }

        [DataMember]
        public ConfigurationViewSummary ErrConfigurationViewSummary { get; set; }
    }

    /// <summary>
    /// A configuration's changes saved and applied to its radio, as a new configuration when a
    /// new name is given, else over the old one.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SaveDataForPerConfiguration
    {
        [DataMember]
        public Guid ConfigurationUuid { get; set; }

        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public long ConfigurationVersionstamp { get; set; }

        [DataMember]
        public byte[] RadioTimestamp { get; set; }

        [DataMember]
        public BLEditSaveDataArg BLLSaveData { get; set; }

        [DataMember]
        public string NewConfigurationName { get; set; }

        [DataMember]
        public bool IsOverride { get; set; }
    }

    /// <summary>
    /// What the server answers on SaveDataForPerConfiguration.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SaveResultForPerConfiguration
    {
        [DataMember]
        public Guid NewConfigurationUuid { get; set; }

        [DataMember]
        public RadioSummary RadioSummary { get; set; }

        [DataMember]
        public ConfigurationViewSummary configurationViewSummary { get; set; }

        [DataMember]
        public IList<RecordSummary> ChangedRecords { get; set; }

        /// <summary>
        /// Whether the saved configuration may be applied to the radios.
        /// </summary>
        [DataMember]
        public bool IsValidToApply { get; set; }
    }

    /// <summary>
    /// Whether a save may go on, and the configurations the change touches with their status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SaveConfirmResult
    {
        [DataMember]
        public bool CanToSave { get; set; }

        [DataMember]
        public Dictionary<ConfigurationViewSummary, ConfigurationStatus> ImpactedConfigurations { get; set; }
    }

    /// <summary>
    /// What the server answers on a home set's save confirmation. No caller reads a member.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SaveHomeSetConfirmResult
    {
    }
}
