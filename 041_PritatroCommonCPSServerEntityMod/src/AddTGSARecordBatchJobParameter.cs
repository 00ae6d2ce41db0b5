/*
 * Packages a batch job that adds TGSA records for one system. The constructor stores the container
 * id, the record list and the system id, sets JobType to AddTGSARecords and passes
 * ProductFamily.ALL to the base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class AddTGSARecordBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public List<TGSARecord> TGSARecords { get; set; }

        public Guid systemUUID { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="batchJobContainerUuid">batchJob UUID</param>
        /// <param name="tgsas">TGSA records</param>
        /// <param name="sysUUID">system UUID</param>
        public AddTGSARecordBatchJobParameter(Guid batchJobContainerUuid, List<TGSARecord> tgsas, Guid sysUUID)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            // The record list is stored by reference, with no null or empty check.
            TGSARecords = tgsas;
            systemUUID = sysUUID;
            JobType = JobType.AddTGSARecords;
        }
    }
}
