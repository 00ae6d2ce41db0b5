/*
 * Describes a language pack as an ASTROPackage with name, version, LpID, language and
 * compatible-version strings, a nullable ReferenceCount, and lists of the APX templates and
 * codeplugs linked to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ASTROLanguagePack : ASTROPackage
    {
        /// <summary>
        /// Both link lists start empty on a new instance, so callers can add entries without a null
        /// check.
        /// </summary>
        public ASTROLanguagePack()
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
        public string LpID
        {
            get;
            set;
        }

        [DataMember]
        public string PackageLanguage
        {
            get;
            set;
        }
        [DataMember]
        public string CompatibleVersion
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

        /// <summary>
        /// Virtual, so a subclass or generated proxy can override how the collection is supplied.
        /// </summary>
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
