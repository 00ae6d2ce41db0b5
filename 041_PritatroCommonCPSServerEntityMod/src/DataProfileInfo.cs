/*
 * Describes a data profile by name, integer system type and reference count as a cloneable data
 * contract. The count is a plain settable value with no checks.
 */
#region using

using Pritatro.CommonCPS.Server;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System;

#endregion

namespace Pritatro.CommonCPS.Server.EntityModel
{ 
    [Serializable]
    [DataContract(IsReference = true)] 
    public class DataProfileInfo
        : CloneableObj
    {
        [DataMember]
        public string ProfileName { get; set; }

        [DataMember]
        public int SystemType { get; set; }

        [DataMember]
        public int ReferenceCount { get; set; }
    }
}
