/*
 * Carries the list of TGSA records to delete under job type DELETE_TGSA. The caller's list
 * reference is stored directly, so changes the caller makes to that list afterwards show up in
 * this parameter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteTGSARecordBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public List<TGSARecord> TGSARecords { get; set; }
        #endregion
        #region Constructor
        public DeleteTGSARecordBatchJobParameter(Guid batchJobContainerUuid, List<TGSARecord> tgsas)
        : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.TGSARecords = tgsas;
            JobType = CommonDBConstants.JobType.DELETE_TGSA;
        }
        #endregion
    }
}
