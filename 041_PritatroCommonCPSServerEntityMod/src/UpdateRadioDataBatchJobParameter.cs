/*
 * Holds the inputs of an update-radio-data batch job: the radio, the validation set and four
 * optional radio settings. JobType.UpdateRadioData is set on construction. Every setting is
 * nullable, so a caller can leave any of them unset. This class does not check whether a value
 * fits the radio's trunking or conventional mode.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class UpdateRadioDataBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid RadioUuid { get; set; }

        /// <summary>
        /// Stored as passed; null and a set value both reach the job unchanged.
        /// </summary>
        [DataMember]
        public int? OwnerAdvKeyType { get; set; }

        //Used only for Trunking
        [DataMember]
        public int? HomeSystemId { get; set; }

        //Used only for Conventional
        [DataMember]
        public bool? WriteProtected { get; set; }

        [DataMember]
        public bool? AskRequired { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        public UpdateRadioDataBatchJobParameter(Guid batchJobContainerUuid, Guid radioUuid, int? ownerAdvKeyType,
            int? homeSystemId, bool? writeProtected, bool? askRequired, ValidateEntitySet validateEntitySet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            ValidateEntitySet = validateEntitySet;
            RadioUuid = radioUuid;
            OwnerAdvKeyType = ownerAdvKeyType;
            HomeSystemId = homeSystemId;
            WriteProtected = writeProtected;
            AskRequired = askRequired;
            JobType = JobType.UpdateRadioData;
        }
    }
}
