using System;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    ///  used for PBA process job.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ConvertRadioFromCModeToTModeOpJobParameter : BatchJobParameterBase
    {
        /// <summary>
        /// All properties start unset; the caller fills them after using the parameterless
        /// constructor.
        /// </summary>
        [DataMember]
        public Guid TemplateUuid { get; set; }

        /// <summary>
        /// Null when no read/write job container is linked to the conversion.
        /// </summary>
        [DataMember]
        public Guid? ReadWriteJobContainerUuid { get; set; }

        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySets { get; set; }

        [DataMember]
        // Uuid of file data (either archive or pba file) - always stored as an uncompressed file, same as binfile
        public Guid? ArchiveFileUuid { get; set; }

        [DataMember]
        // Uuid of file data (either archive or pba file) - always stored as an uncompressed file, same as binfile
        public Guid? PbaFileUuid { get; set; }

        /// <summary>
        /// No JobType is set, so it keeps the base default unless a caller assigns it.
        /// </summary>
        public ConvertRadioFromCModeToTModeOpJobParameter()
            : base(ProductFamily.None)
        {
        }
    }

    /// <summary>
    /// Result of a C-mode to T-mode conversion.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ConvertRadioFromCModeToTModeResult
    {
        [DataMember]
        public RadioSummaryDTO RadioSummary { get; set; }

        public ConvertRadioFromCModeToTModeResult()
        {
            // A fresh summary object is created up front, so readers of the result never get a
            // null RadioSummary.
            RadioSummary = new RadioSummaryDTO();
        }
    }
}
