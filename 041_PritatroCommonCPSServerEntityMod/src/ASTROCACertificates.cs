/*
 * Describes a CA certificate package, extending ASTROPackage with name, version and reference
 * count, plus lists of the APX templates and codeplugs linked to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ASTROCACertificates : ASTROPackage
    {
        /// <summary>
        /// Both lists start empty so new packages can be linked without null checks. APXTemplate's
        /// certificate list points back to this class.
        /// </summary>
        public ASTROCACertificates()
        {
            APXTemplates = new List<APXTemplate>();
            APXCodeplugs = new List<APXCodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public virtual List<APXTemplate> APXTemplates { get; set; }

        [DataMember]
        public virtual List<APXCodeplug> APXCodeplugs { get; set; }
    }
}
