using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Parameter for importing one radio, holding the overwrite choice, the import option and the
    /// validation set.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ImportRadioBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Radio Radio { get; set; }

        /// <summary>
        /// Nullable, so "not specified" can be passed on separately from an explicit true or false.
        /// </summary>
        [DataMember]
        public bool? IsOverWrite { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        /// <summary>Import option when importing bulk radio</summary>
        [DataMember]
        public ImportOption Option { get; set; }

        /// <summary>
        /// No constructor fills this dictionary, so it stays null unless a caller assigns it.
        /// </summary>
        [DataMember]
        public Dictionary<Int32, int> OptionCount { get; set; }

        /// <summary>
        ///  The x2t have aaVariants on the mapping. The X193 need the flag to decide if the transform the keyvalue from X193
        /// </summary>
        [DataMember]
        public bool AreKeyValuesProtected { get; set; }

        /// <summary>
        /// areKeyValuesProtected defaults to false, so existing callers that omit it keep
        /// unprotected key values.
        /// </summary>
        public ImportRadioBatchJobParameter(Guid batchJobContainerUuid, Radio radio, ImportOption option, ValidateEntitySet validateSet, bool? isOverWrite, bool areKeyValuesProtected = false)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            Radio = radio;
            IsOverWrite = isOverWrite;
            ValidateEntitySet = validateSet;
            Option = option;
            // Every radio import is typed CreateRadio, whatever IsOverWrite holds.
            JobType = JobType.CreateRadio;
            this.AreKeyValuesProtected = areKeyValuesProtected;
        }
    }
}
