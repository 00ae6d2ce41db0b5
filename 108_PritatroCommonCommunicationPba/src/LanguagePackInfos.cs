using System;
using System.Runtime.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// A language pack of a PCR radio.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PcrLanguagePackInfo : LanguagePackBase
    {
        [DataMember]
        public string PackID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public uint MajorVersion { get; set; }

        [DataMember]
        public uint MinorVersion { get; set; }

        [DataMember]
        public string PackFilePath { get; set; }
    }

    /// <summary>
    /// A text-to-speech language pack.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TTSLanguagePackInfo : LanguagePackBase
    {
    }
}
