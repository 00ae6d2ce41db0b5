using System;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Parameter for a radio conversion job; the parameterless constructor leaves every property
    /// for the caller to set.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class RadioConvertionOpJobParameter : BatchJobParameterBase
    {
        //Needed for PBA Processing Job.
        [DataMember]
        public Guid RadioUuid { get; set; }

        /// <summary>
        /// Holds the full radio object alongside RadioUuid; nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public Radio Radio { get; set; }


        /// <summary>
        /// Null when no read/write job container is linked.
        /// </summary>
        [DataMember]
        public Guid? ReadWriteJobContainerUuid { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySets { get; set; }

        public RadioConvertionOpJobParameter()
            : base(ProductFamily.None)
        {
        }
    }

    /// <summary>
    /// Result of a radio conversion, with no constructor, so every property starts null.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class RadioConvertionResult
    {
        [DataMember]
        public RadioSummaryDTO RadioSummary { get; set; }

        // We need this info to decide whether to issue the ReadWriteRadio command after the conversion that we usually do
        [DataMember]
        public Guid? ReadWriteJobContainerUuid { get; set; }

        /// <summary>
        /// This property is to cache the converted radio to DB since we convert the radio in cache before, don't save into DB
        /// So we need cache the converted radio to avoid re-convert the radio when need
        /// We <see cref="Server.Controllers.JobController.ImportRadioFromCpsOperationJob"/> will use this 
        /// </summary>
        [DataMember]
        public Radio ConvertedRadio { get; set; }
    }

    /// <summary>
    /// Links a uuid to its process type and a timestamp.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class RadioConversionRelationshipParameter
    {
        /// <summary>
        /// The meaning of this uuid depends on UuidType.
        /// </summary>
        [DataMember]
        public Guid Uuid
        {
            get;
            set;
        }

        [DataMember]
        public ProcessType UuidType
        {
            get;
            set;
        }

        /// <summary>
        /// Timestamp bytes kept as an opaque array; null unless they are set.
        /// </summary>
        [DataMember]
        public Byte[] Timestamp
        {
            get;
            set;
        }
    }
}
