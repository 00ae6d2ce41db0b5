/*
 * Describes a voice announcement package with name, version, nullable reference count and
 * duration, plus the APX templates and codeplugs linked to it; unlike the TTS variant it carries
 * templates and has no speaker name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ASTROVoiceAnnouncement : ASTROPackage
    {
        /// <summary>
        /// Both link lists start empty on a new instance, so adding a template or codeplug needs no
        /// null check.
        /// </summary>
        public ASTROVoiceAnnouncement()
        {
            this.APXTemplates = new List<APXTemplate>();
            this.APXCodeplugs = new List<APXCodeplug>();
        }

        [DataMember]
        public string PackageName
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
        public virtual List<APXTemplate> APXTemplates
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
