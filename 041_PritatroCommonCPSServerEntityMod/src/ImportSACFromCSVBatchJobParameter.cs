/*
 * Holds the inputs of a bulk SAC import from CSV: the request and the validation set, placed in
 * the given batch job container.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ImportSACFromCSVBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        [DataMember]
        public ImportSACFromCSVRequest CSVRequest { get; set; }

        public ImportSACFromCSVBatchJobParameter(Guid batchJobContainerUuid, ImportSACFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            CSVRequest = csvRequest;
            ValidateEntitySet = validateEntitySet;
            // Copies the request's warning text onto the base job parameter. csvRequest must not
            // be null, because reading WarningMsg on null throws NullReferenceException.
            WarningMessage = csvRequest.WarningMsg;
            JobType = JobType.BulkImportRadioFromCSV;
        }
    }
}
