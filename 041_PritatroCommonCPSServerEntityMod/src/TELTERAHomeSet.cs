/*
 * Home-set package entity holding a layout, its description, an activities string and a reference
 * count, together with the TELTERA codeplugs that point to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Home-screen package, referenced through TELTERAHomeSetUuid on the codeplug.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAHomeSet : TELTERAPackage
    {
        /// <summary>
        /// The list starts empty; each codeplug links back through its TELTERAHomeSet property and
        /// TELTERAHomeSetUuid.
        /// </summary>
        public TELTERAHomeSet()
        {
            TELTERACodeplugs = new List<TELTERACodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string HomeLayout { get; set; }

        [DataMember]
        public string HomeLayoutDescription { get; set; }

        [DataMember]
        public string Activities { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }        
        
        [DataMember]
        public virtual List<TELTERACodeplug> TELTERACodeplugs { get; set; }
    }
}
