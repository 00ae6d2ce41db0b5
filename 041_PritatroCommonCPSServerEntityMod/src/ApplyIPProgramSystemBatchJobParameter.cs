/*
 * Packages a batch job that applies an IP program system to a radio. It holds the system id, the
 * radio details and the validation sets, sets JobType to ApplyRadioIPProgramSystem and gives the
 * base ProductFamily.ALL.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ApplyIPProgramSystemBatchJobParameter : BatchJobParameterBase
    {
        /// <summary>
        /// Assigns no property, so every member keeps its default unless the base or a caller sets
        /// it.
        /// </summary>
        public ApplyIPProgramSystemBatchJobParameter() : base(ProductFamily.ALL)
        {
        }

        [DataMember]
        public Guid IPProgramSystemUuid { get; set; }

        [DataMember]
        public RadioInfoForApplyIPProgramSystem RadioInfo { set; get; }

        [DataMember]
        public ValidateEntitySet ValidateSet { set; get; }

        public ApplyIPProgramSystemBatchJobParameter(
            Guid batchJobContainerUuid, Guid ipProgramSystemUuid, RadioInfoForApplyIPProgramSystem radioInfo, ValidateEntitySet validateSet)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            IPProgramSystemUuid = ipProgramSystemUuid;
            RadioInfo = radioInfo;
            ValidateSet = validateSet;
            JobType = JobType.ApplyRadioIPProgramSystem;
        }
    }
}
