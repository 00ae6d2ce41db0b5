/*
 * Describes a DELETE_SETTINGS batch job for one configuration, identified by ConfigUuid, together
 * with the validation set to check before deleting.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteConfigurationBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public Guid ConfigUuid { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }
        /// <summary>
        /// The constructor does not assign this list, so it stays null until a caller fills it.
        /// </summary>
        [DataMember]
        public List<string> SharedSets { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Sets no job description, so the job keeps the value left by the base constructor.
        /// </summary>
        public DeleteConfigurationBatchJobParameter(Guid batchJobContainerUuid, Guid cfgUuid, ValidateEntitySet validateSet)
        : base(ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            ConfigUuid = cfgUuid;
            ValidateEntitySet = validateSet;
            JobType = JobType.DELETE_SETTINGS;
        }
        #endregion
    }
}
