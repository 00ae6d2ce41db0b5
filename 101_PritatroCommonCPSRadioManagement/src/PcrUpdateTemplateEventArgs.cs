using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// PcrUpdateTemplateEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PcrUpdateTemplateEventArgs : EventArgs
    {
        /// <summary>
        /// Get & Set radio
        /// </summary>
        [DataMember]
        public Radio radio { get; set; }
        /// <summary>
        /// Get & Set upgradedDevinfo
        /// </summary>
        [DataMember]
        public object upgradedDevinfo { get; set; }
        /// <summary>
        /// Get & Set upgradedPbaObj
        /// </summary>
        [DataMember]
        public object upgradedPbaObject { get; set; }
    }
}
