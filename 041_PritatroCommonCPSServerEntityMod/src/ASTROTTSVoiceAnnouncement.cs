/*
 * Describes a TTS voice announcement package on top of ASTROPackage: name, speaker, version,
 * nullable reference count and duration, and the APX codeplugs that link to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ASTROTTSVoiceAnnouncement : ASTROPackage
    {
        /// <summary>
        /// APXCodeplugs starts as an empty list on a new instance; the other members stay null
        /// until set.
        /// </summary>
        public ASTROTTSVoiceAnnouncement()
        {
            this.APXCodeplugs = new List<APXCodeplug>();
        }

        [DataMember]
        public string PackageName
        {
            get;
            set;
        }

        [DataMember]
        public string SpeakerName
        {
            get;
            set;
        }

        [DataMember]
        public string PackageVersion
        {
            get;
            set;
        }
        [DataMember]
        public int? ReferenceCount
        {
            get;
            set;
        }

        [DataMember]
        public int? Duration
        {
            get;
            set;
        }
        [DataMember]
        public virtual List<APXCodeplug> APXCodeplugs
        {
            get;
            set;
        }
    }
}
