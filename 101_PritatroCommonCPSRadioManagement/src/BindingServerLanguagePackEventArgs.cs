using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// BindingServerLanguagePackEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class BindingServerLanguagePackEventArgs : EventArgs
    {
        /// <summary>
        /// Init Instance.
        /// </summary>
        public BindingServerLanguagePackEventArgs(string firmwareVersion)
        {
            // Only the firmware version is set here; IsNeedBinding stays false unless a handler
            // sets it.
            FirmwareVersion = firmwareVersion;
        }
        /// <summary>
        /// Get & Set firmwareVersion
        /// </summary>
        [DataMember]
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// Get & Set isNeedBinding
        /// </summary>
        [DataMember]
        public bool IsNeedBinding { get; set; }
    }
}
