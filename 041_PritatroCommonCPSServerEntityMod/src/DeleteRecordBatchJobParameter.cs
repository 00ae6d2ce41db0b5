/*
 * Parameter for a DELETE_RECORD batch job that names a set by its uuid and carries the validation
 * set to check.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteRecordBatchJobParameter : BatchJobParameterBase
    {

        #region DataMemebers
        [DataMember]
        public Guid SetUuid { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }
        #endregion

        /// <summary>
        /// The constructor parameters share their names with the properties. The this. qualifier is
        /// needed, because without it each line would assign a parameter to itself and leave the
        /// property unset.
        /// </summary>
        public DeleteRecordBatchJobParameter(Guid batchJobContainerUuid, Guid SetUuid, ValidateEntitySet ValidateEntitySet) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.SetUuid = SetUuid;
            this.ValidateEntitySet = ValidateEntitySet;
            JobType = CommonDBConstants.JobType.DELETE_RECORD;           
        } 
    }
}
