using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Job Summary
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DPJobQueryResult
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public string ID { get; set; }

        /// <summary>
        /// IsManagedRadio
        /// </summary>
        [DataMember]
        public bool IsManagedRadio { get; set; }

        /// <summary>
        /// Job Summary
        /// </summary>
        [DataMember]
        public JobSummary JobSummary { get; set; }
    }
}
