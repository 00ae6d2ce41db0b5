/*
 * Holds the inputs of a submit-radio-feature batch job for one radio: the feature list, a raw
 * response byte array and, in the full form, the template, the data to sync to the codeplug and
 * the validation sets. Both constructors set JobType.SubmitRadioFeature and the container UUID.
 * Each form leaves some members at their defaults, so job code must check which form built the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class SubmitRadioFeatureBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public bool IsSubmit { get; set; }

        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public Guid TemplateUuid { get; set; }

        [DataMember]
        public List<RadioFeature> FeatureList { get; set; }

        /// <summary>
        /// The byte array is stored by reference, so later changes the caller makes to it are seen
        /// by the job.
        /// </summary>
        [DataMember]
        public byte[] Response { get; set; }

        /// <summary>
        /// Values are typed as object, so the job must cast each entry to the type its key expects.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> SyncDataToCP { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySets { get; set; }

        /// <summary>
        /// Full form: sets the template, the sync data and the validation sets, but leaves IsSubmit
        /// at its default of false.
        /// </summary>
        public SubmitRadioFeatureBatchJobParameter(Guid radioUuid
                                                , Guid templateUuid
                                                , List<RadioFeature> featureList
                                                , byte[] response
                                                , Guid batchJobContainerUuid
                                                , ValidateEntitySet entitySet
                                                 , Dictionary<string, object> syncDataToCP)
            : base(ProductFamily.None)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.RadioUuid = radioUuid;
            this.TemplateUuid = templateUuid;
            this.FeatureList = featureList;
            this.Response = response;
            this.SyncDataToCP = syncDataToCP;
            this.ValidateEntitySets = entitySet;
            JobType = JobType.SubmitRadioFeature;
        }

        /// <summary>
        /// Short form: takes IsSubmit explicitly. TemplateUuid stays Guid.Empty, and SyncDataToCP
        /// and ValidateEntitySets stay null.
        /// </summary>
        public SubmitRadioFeatureBatchJobParameter(Guid radioUuid
                                                 , List<RadioFeature> featureList
                                                 , bool isSubmit
                                                 , byte[] response
                                                 , Guid batchJobContainerUuid)
         : base(ProductFamily.None)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.RadioUuid = radioUuid;
            this.FeatureList = featureList;
            this.IsSubmit = isSubmit;
            this.Response = response;
            JobType = JobType.SubmitRadioFeature;
        }
    }
}
