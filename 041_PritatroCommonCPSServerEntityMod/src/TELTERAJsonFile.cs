/*
 * JSON file package with only a name, version and reference count; unlike the other TELTERA
 * packages, it keeps no list of codeplugs.
 */
using System;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAJsonFile : TELTERAPackage
    {
        public TELTERAJsonFile()
        {
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }      
    }
}
