using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    /// <summary>
    /// The sync data types of a PAC: the field ids of each type, and whether the type is always
    /// present in a configuration's sync data (mandatory) or only when a record brings it.
    /// </summary>
    [DataContract]
    public class SyncTypesDescription
    {
        public SyncTypesDescription()
        {
            TypesFieldsItems = new Dictionary<SyncDataTypes, List<string>>();
            Types_IfMandatory = new Dictionary<SyncDataTypes, bool>();
        }

        [DataMember]
        public Dictionary<SyncDataTypes, List<string>> TypesFieldsItems { get; set; }

        [DataMember]
        public Dictionary<SyncDataTypes, bool> Types_IfMandatory { get; set; }
    }
}
