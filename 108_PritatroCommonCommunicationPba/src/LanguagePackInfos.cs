/*
 * Defines two language pack records, one for PCR radios and one for text-to-speech, both marked
 * Serializable and carried as data contracts. Both derive from LanguagePackBase and hold a pack
 * id, a name, major and minor versions and a pack file path. Only the PCR pack also records its
 * byte size and formats its version as a string.
 */
using System;
using System.Globalization;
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

        /// <summary>
        /// Size of the pack file in bytes.
        /// </summary>
        [DataMember]
        public uint Size { get; set; }

        /// <summary>
        /// "major.minor", e.g. "3.12".
        /// </summary>
        public string GetVersionString()
        {
            // InvariantCulture keeps the text independent of the current culture; MajorVersion 3
            // and MinorVersion 12 give "3.12", and minor 5 gives "3.5", with no padding.
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", MajorVersion, MinorVersion);
        }
    }

    /// <summary>
    /// A text-to-speech language pack.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TTSLanguagePackInfo : LanguagePackBase
    {
        [DataMember]
        public string PackID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string LanguageCode { get; set; }

        [DataMember]
        public string SpeakerName { get; set; }

        [DataMember]
        public byte VoiceGender { get; set; }

        [DataMember]
        public uint MajorVersion { get; set; }

        [DataMember]
        public uint MinorVersion { get; set; }

        [DataMember]
        public string PackFilePath { get; set; }
    }
}
