using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary of one system for display. The nullable identifiers stay null when the value is
    /// unknown, while RadioCount defaults to zero.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXSystemInfoSummary : CloneableObj 
    {
        /// <summary>
        /// Radio Count
        /// </summary>
        [DataMember]
        public int RadioCount { get; set; }
        /// <summary>
        /// System Id
        /// </summary>
        [DataMember]
        public int? SystemId { get; set; }
        /// <summary>
        /// System Name
        /// </summary>
        [DataMember]
        public string SystemName { get; set; }

        /// <summary>
        /// System Sub Type
        /// </summary>
        [DataMember]
        public int? SystemSubType { get; set; }

        /// <summary>
        /// System Type
        /// </summary>
        [DataMember]
        public int? SystemType { get; set; }
        /// <summary>
        /// HomeWacnId
        /// </summary>
        [DataMember]
        public int? HomeWacnId { get; set; }
        
    }
}
