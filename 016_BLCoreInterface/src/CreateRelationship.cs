using System;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    /// <summary>
    /// Flags enum where None is 1, not 0. A zero value matches none of the named members, and None
    /// combines with New (2) and Pool (4) like any other bit, e.g. 1 | 4 = 5.
    /// </summary>
    [DataContract]
    [Flags]
    public enum CreateRelationship
    {
        [EnumMember]
        None = 1,
        [EnumMember]
        New = 2,
        [EnumMember]
        Pool = 4,
    }
}
