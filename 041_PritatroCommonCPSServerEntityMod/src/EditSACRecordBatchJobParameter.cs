/*
 * Holds the inputs of a batch job that edits one SAC record: the whole record, the list of changed
 * fields and the validation set. The constructor stores each argument as passed and sets
 * JobType.EditSacRecord.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class EditSACRecordBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public SACRecord SACRecord { get; set; }

        /// <summary>
        /// Each pair names a changed field and carries its new value typed as object, so the job
        /// must cast each value to the type that field needs. The list reference is stored as given
        /// and is not copied.
        /// </summary>
        [DataMember]
        public IList<KeyValuePair<SACRecordFieldType, object>> ChangedFieldValePair { get; set; }
        
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        public EditSACRecordBatchJobParameter(Guid batchJobContainerUuid,
                                SACRecord sac,
                               IList<KeyValuePair<SACRecordFieldType, object>> changedFieldValePair,
                               ValidateEntitySet validateEntitySet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            SACRecord = sac;
            ChangedFieldValePair = changedFieldValePair;
            ValidateEntitySet = validateEntitySet;
            JobType = JobType.EditSacRecord;
        }
    }
}
