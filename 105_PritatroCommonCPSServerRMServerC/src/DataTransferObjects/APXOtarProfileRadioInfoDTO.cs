/*
 * Carries a radio's alias, serial number, Guid and status with a reference count and template and
 * configuration names, serialized with object references kept.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXOtarProfileRadioInfoDTO : CloneableObj
    {
        [DataMember]
        public string RadioAlias { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public Guid RadioUuid { get; set; }

        /// <summary>
        /// RadioStatus is a plain int here, while the radio summaries hold it as int?, so this
        /// object cannot report a missing status and an unset one reads 0.
        /// </summary>
        [DataMember]
        public int RadioStatus { get; set; }

        [DataMember]
        public int ReferenceCount { get; set; }

        [DataMember]
        public string TemplateName { get; set; }

        [DataMember]
        public string ConfigurationName { get; set; }
    }
}
