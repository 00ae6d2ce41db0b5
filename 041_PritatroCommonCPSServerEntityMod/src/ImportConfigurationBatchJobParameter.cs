/*
 * Parameter for an IMPORT_CONFIGURATION batch job. It bundles the imported configuration, the sync
 * data and a proposed set suffix, all stored exactly as passed in.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ImportConfigurationBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public Configuration ImportedConfiguration { get; set; }
        [DataMember]
        public SyncData BLLSyncData { get; set; }
        [DataMember]
        public string ProposedSetSuffix { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// The parameters have the same names as the properties, so every assignment needs this. on
        /// its left side. The constructor sets no job description.
        /// </summary>
        public ImportConfigurationBatchJobParameter(Guid batchJobContainerUuid, Configuration ImportedConfiguration, SyncData BLLSyncData, string ProposedSetSuffix) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.ImportedConfiguration = ImportedConfiguration;
            this.BLLSyncData = BLLSyncData;
            this.ProposedSetSuffix = ProposedSetSuffix;
            JobType = CommonDBConstants.JobType.IMPORT_CONFIGURATION;
        }
        #endregion
    }
}
