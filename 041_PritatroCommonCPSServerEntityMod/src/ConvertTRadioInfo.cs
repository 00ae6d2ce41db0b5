/*
 * Describes one radio, given by RadioUuid, for conversion. It holds the template, codeplug,
 * archive file, PBA file and configuration linked to the radio, plus the configuration name and
 * version stamp and a list of Package entries. The nullable Guids let any of these links be
 * absent.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class ConvertTRadioInfo
    {
        /// <summary>
        /// Only LanguagePacksInDB is created here, as an empty list; the nullable Guids start as
        /// null and the strings as null.
        /// </summary>
        public ConvertTRadioInfo()
        {
            LanguagePacksInDB = new List<Package>();
        }
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public Guid? TemplateUuid { get; set; }
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public string TemplateComment { get; set; }
        [DataMember]
        public Guid? CodeplugUuid { get; set; }
        [DataMember]
        public Guid? ArchiveFileUuid { get; set; }
        [DataMember]
        public string ArchiveFileHashCode { get; set; }
        [DataMember]
        public Guid? PBAFileUuid { get; set; }
        [DataMember]
        public Guid? ConfigurationUuid { get; set; }
        [DataMember]
        public string ConfigurationName { get; set; }
        [DataMember]
        public Int64 ConfigurationVersionStamp { get; set; }
        [DataMember]
        public List<Package> LanguagePacksInDB { get; set; }
    }   
}
