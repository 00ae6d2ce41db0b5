/*
 * Identifies one changed record by Uuid and name, with a version string per product family; the
 * dictionary holds at most one version per family and is null until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ChangedRecord
    {
        [DataMember]
        public Guid Uuid{ get; set; }

        [DataMember]
        public string Name{ get; set; }

        [DataMember]
        public Dictionary<ProductFamily, string> ProductFamilyVersions { get; set; }
    }
}
