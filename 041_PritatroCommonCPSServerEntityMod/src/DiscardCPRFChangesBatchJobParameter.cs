/*
 * Carries what a batch job needs to discard CPRF changes on one radio: its Uuid, a
 * ValidateEntitySet and the radio's original feature list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DiscardCPRFChangesBatchJobParameter : BatchJobParameterBase
    {
        /// <summary>
        /// Radio Uuid
        /// </summary>
        [DataMember]
        public Guid RadioUuid
        {
            get;
            set;
        }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet
        {
            get;
            set;
        }

        [DataMember]
        public List<RadioFeature> OriginalRadioFeature
        {
            get;
            set;
        }

        /// <summary>
        /// Passes ProductFamily.UNDEFINED to the base, fills the inherited BatchJobContainerUuid
        /// and fixes JobType to SmartProgramDiscardCPRFChanges; arguments are stored as given, so
        /// the caller's list is shared, not copied.
        /// </summary>
        public DiscardCPRFChangesBatchJobParameter(Guid batchJobContainerUuid, Guid radioUuid, ValidateEntitySet validateEntitySet, List<RadioFeature> originalRadioFeature)
            : base(ProductFamily.UNDEFINED)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.RadioUuid = radioUuid;
            this.ValidateEntitySet = validateEntitySet;
            this.OriginalRadioFeature = originalRadioFeature;
            this.JobType = JobType.SmartProgramDiscardCPRFChanges;
        }
    }
}
