/*
 * Extends VAPackage with a package name, file size, reference count and lists of the matrix
 * templates and codeplugs tied to the package.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class PCRVoiceAnnouncement : VAPackage
    {
        /// <summary>
        /// Lists start empty for instances built in code. Deserialized instances skip this
        /// constructor.
        /// </summary>
        public PCRVoiceAnnouncement()
        {
            MatrixTemplates = new List<MatrixTemplate>();
            MatrixCodeplugs = new List<MatrixCodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public long? FileSize { get; set; }

        [DataMember]
        public virtual List<MatrixTemplate> MatrixTemplates { get; set; }
        [DataMember]
        public virtual List<MatrixCodeplug> MatrixCodeplugs { get; set; }
    }
}
