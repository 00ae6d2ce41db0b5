using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Request to upgrade the firmware of one radio, which is identified by Uuid and SerialNumber.
    /// Timestamp travels as raw bytes.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class AstroUpgradeFirmwareRequest
    {
        /// <summary>
        /// Radio Uuid
        /// </summary>
        [DataMember]
        public Guid Uuid { get; set; }

        /// <summary>
        /// Radio Serial Number
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Radio Timestamp
        /// </summary>
        [DataMember]
        public byte[] Timestamp{ get; set; }
   
        /// <summary>
        /// IsCross7_12
        /// </summary>
        [DataMember]
        public bool IsCross7_12 { get; set; }

        /// <summary>
        /// LPID
        /// </summary>
        [DataMember]
        public string LPID { get; set; }

        /// <summary>
        /// FileUuid
        /// </summary>
        [DataMember]
        public Guid FileUuid { get; set; }
        
    }
}
