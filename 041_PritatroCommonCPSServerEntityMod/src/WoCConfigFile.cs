/*
 * Extends PCRPackage with a package name, a version, an optional file size and reference count,
 * and a list of MatrixCodeplugs. The constructor starts that list empty, but deserialization
 * through the data contract skips constructors and can leave it null.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class WoCConfigFile : PCRPackage
    {
        public WoCConfigFile()
        {
            MatrixCodeplugs = new List<MatrixCodeplug>();
        }
        
        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public Nullable<long> FileSize { get; set; }

        [DataMember]
        public Nullable<int> ReferenceCount { get; set; }

        [DataMember]
        public virtual List<MatrixCodeplug> MatrixCodeplugs { get; set; }
    }
}
