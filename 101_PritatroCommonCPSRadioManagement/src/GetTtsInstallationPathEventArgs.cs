using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// GetTtsInstallationPathEventArgs
    /// </summary>
    [System.Serializable()]
    [DataContract]
    public class GetTtsInstallationPathEventArgs : System.EventArgs
    {
        /// <summary>
        /// Get & Set tts installationPath
        /// </summary>
        [DataMember]
        public string ttsPath { get; set; }
    }
}
