/*
 * Certificate package entity with a name, a nullable reference count and the TELTERA codeplugs
 * that use it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Certificate package linked to TELTERA codeplugs.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERACertificate : TELTERAPackage
    {
        /// <summary>
        /// The list starts empty; nothing here keeps ReferenceCount equal to the list's length.
        /// </summary>
        public TELTERACertificate()
        {
            TELTERACodeplugs = new List<TELTERACodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public virtual List<TELTERACodeplug> TELTERACodeplugs { get; set; }
    }
}
