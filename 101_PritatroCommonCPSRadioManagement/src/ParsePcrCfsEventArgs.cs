using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// ParsePcrCfsEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class ParsePcrCfsEventArgs : EventArgs
    {
        /// <summary>
        /// Get & Set xmlString
        /// </summary>
        [DataMember]
        public string XmlString { get; set; }
        /// <summary>
        /// Get & Set resultList
        /// </summary>
        [DataMember]
        public List<string> ResultList { get;set; }
        /// <summary>
        /// Get & Set pcrCFSTable
        /// </summary>
        [DataMember]
        public List<PcrCFSItem> PcrCFSTable { get; set; }
        /// <summary>
        /// Get & Set availableCount
        /// </summary>
        [DataMember]
        public int AvailableCount { get; set; }
    }
}
