/*
 * Event data holding a language pack family, a codeplug version and a language pack identifier
 * together with an IsCompatible flag, which stays false until set.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class PcrLanguagePackCompatibleCheckEventArgs : EventArgs
    {
        [DataMember]
        public LanguagePackFamily LanguagePackFamily { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        [DataMember]
        public string LanguagePackId { get; set; }

        [DataMember]
        public bool IsCompatible { get; set; }
    }
}
