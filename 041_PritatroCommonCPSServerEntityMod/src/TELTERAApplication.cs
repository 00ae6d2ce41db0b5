/*
 * Application package entity with a name, description, label, a text version and a numeric version
 * code, plus the TELTERA codeplugs it is linked to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// An application package; it may be linked to many TELTERA codeplugs.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAApplication : TELTERAPackage
    {
        /// <summary>
        /// Starts the codeplug list empty so links can be added straight away.
        /// </summary>
        public TELTERAApplication()
        {
            TELTERACodeplugs = new List<TELTERACodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageDescription { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public string PackageLabel { get; set; }

        /// <summary>
        /// Nullable and separate from the string PackageVersion, so it can be absent even when a
        /// version text exists.
        /// </summary>
        [DataMember]
        public int? PackageVersionCode { get; set; }

        [DataMember]
        public virtual List<TELTERACodeplug> TELTERACodeplugs { get; set; }
    }
}
