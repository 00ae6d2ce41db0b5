using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// GetVaInstallationPathEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class GetVaInstallationPathEventArgs : EventArgs
    {
        /// <summary>
        /// Get& Set VA installationPath
        /// </summary>
        [DataMember]
        public string VaPath { get; set; }
    }
}
