using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Device Info summary, used between BL and UI
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeviceInfoSummary
    {             
        /// <summary>
        /// Connection type
        /// </summary>
        [DataMember]
        public ConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Model number
        /// </summary>
        [DataMember]
        public string ModelNumber { get; set; }
        
        /// <summary>
        /// Serial number
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// IP Address
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }
        
        /// <summary>
        /// Codeplug version
        /// </summary>
        [DataMember]
        public string CodeplugVersion { get; set; }

        /// <summary>
        /// Software version
        /// </summary>
        [DataMember]
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// Product family
        /// </summary>
        [DataMember]
        public ProductFamily Family { get; set; }

        /// <summary>
        /// Tanapa number
        /// </summary>
        [DataMember]
        public string TanapaNumber { get; set; }
    }
}
