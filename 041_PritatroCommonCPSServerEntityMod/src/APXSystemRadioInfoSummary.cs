using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary of one radio for display. RadioStatus is nullable and stays null when unset, while
    /// SystemCount defaults to zero and RadioUuid to Guid.Empty.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXSystemRadioInfoSummary : CloneableObj
    {

        /// <summary>
        /// RadioAlias
        /// </summary>
        [DataMember]
        public string RadioAlias { get; set; }

        /// <summary>
        /// Radio Status
        /// </summary>
        [DataMember]
        public int? RadioStatus { get; set; }

        /// <summary>
        /// SerialNumber
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }
        
        /// <summary>
        /// System Count
        /// </summary>
        [DataMember]
        public int SystemCount { get; set; }

        /// <summary>
        /// Radio UUID
        /// </summary>
        [DataMember]
        public Guid RadioUuid { get; set; }

        /// <summary>
        /// TemplateName
        /// </summary>
        [DataMember]
        public string TemplateName { get; set; }

        /// <summary>
        /// ConfigurationName
        /// </summary>
        [DataMember]
        public string ConfigurationName { get; set; }
        
    }
}
