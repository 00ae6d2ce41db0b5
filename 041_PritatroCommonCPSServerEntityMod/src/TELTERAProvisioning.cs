/*
 * Provisioning package entity with package and manifest names and versions, a stage flag, a reboot
 * count and a reference count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Provisioning package, linked both to base codeplugs and to TELTERA codeplugs through two
    /// separate lists.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAProvisioning : TELTERAPackage
    {
        /// <summary>
        /// Both lists start empty. A TELTERA codeplug fits either list, since TELTERACodeplug
        /// derives from Codeplug, and nothing here keeps the two lists in step.
        /// </summary>
        public TELTERAProvisioning()
        {
            Codeplugs = new List<Codeplug>();
            TELTERACodeplugs = new List<TELTERACodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageDescription { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public string ManifestRoot { get; set; }        

        [DataMember]
        public string ManifestVersion { get; set; }

        [DataMember]
        public bool? IsContainStage { get; set; }

        /// <summary>
        /// Nullable, so null means no count was given rather than zero reboots.
        /// </summary>
        [DataMember]
        public int? RebootCount { get; set; }   
           
        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public virtual List<Codeplug> Codeplugs { get; set; }

        [DataMember]
        public virtual List<TELTERACodeplug> TELTERACodeplugs { get; set; }
    }
}
