/*
 * Holds the inputs of a bulk radio import from CSV: the request and the validation set. The
 * constructor tags the job as BulkImportRadioFromCSV.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ImportRadioFromCSVBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        [DataMember]
        public ImportRadioFromCSVRequest CSVRequest { get; set; }

        public ImportRadioFromCSVBatchJobParameter(Guid batchJobContainerUuid, ImportRadioFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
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
