/*
 * Extends TTSPackage with package name, version strings, file size and voice details. It also
 * holds two lists that tie the package to the matrix templates and matrix codeplugs that use it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class PCRTextToSpeech : TTSPackage
    {
        /// <summary>
        /// Both lists start empty, not null, for instances built in code. DataContractSerializer
        /// does not run constructors, so a deserialized instance relies on the serialized data for
        /// these lists.
        /// </summary>
        public PCRTextToSpeech()
        {
            MatrixTemplates = new List<MatrixTemplate>();
            MatrixCodeplugs = new List<MatrixCodeplug>();
        }

        [DataMember]
        public string LanguageID { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        /// <summary>
        /// Major and minor versions are kept as strings, apart from PackageVersion, so any
        /// comparison between them is textual unless a caller parses them.
        /// </summary>
        [DataMember]
        public string MajorVersion { get; set; }

        [DataMember]
        public string MinorVersion { get; set; }

        [DataMember]
        public long? FileSize { get; set; }
        [DataMember]
        public string PackageName { get; set; }

        /// <summary>
        /// Name of synthesizer voice
        /// </summary>
        [DataMember]
        public string SpeakerName { get; set; }

        /// <summary>
        /// Synthesized speech. 0: Male 1: Female
        /// </summary>
        [DataMember]
        public byte VoiceGender { get; set; }

        /// <summary>
        /// Nullable, and nothing in this class updates the count when the lists change.
        /// </summary>
        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public virtual List<MatrixTemplate> MatrixTemplates { get; set; }
        [DataMember]
        public virtual List<MatrixCodeplug> MatrixCodeplugs { get; set; }
    }
}
