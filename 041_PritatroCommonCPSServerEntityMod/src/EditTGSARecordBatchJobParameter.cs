/*
 * Holds the inputs of a batch job that edits one TGSA record. It carries the record's UUID rather
 * than the record itself, along with the changed fields and the validation set. The constructor
 * sets JobType.EditTGSARecords.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class EditTGSARecordBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid TGSARecordUuid { get; set; }

        /// <summary>
        /// Each pair names a changed field and carries its new value typed as object, so the job
        /// must cast each value to the type that field needs. The list is stored as passed and is
        /// not copied.
        /// </summary>
        [DataMember]
        public IList<KeyValuePair<TGSARecordFieldType, object>> ChangedFieldValePair { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        public EditTGSARecordBatchJobParameter(Guid batchJobContainerUuid,
                                Guid tgsaUuid,
                                IList<KeyValuePair<TGSARecordFieldType, object>> changedFieldValePair,
                                ValidateEntitySet validateEntitySet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            TGSARecordUuid = tgsaUuid;
            ChangedFieldValePair = changedFieldValePair;
            ValidateEntitySet = validateEntitySet;
            JobType = JobType.EditTGSARecords;
        }
    }
}
