/*
 * A flags enum whose members each hold one distinct bit, so values combine with | and are tested
 * with &. For example, New | Pool is 6.
 */
using System;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    [DataContract]
    [Flags]
    public enum CreateRelationship
    {
        /// <summary>
        /// None is 1, not 0, so it is a bit of its own: (x &amp; None) != 0 tests that bit, and the
        /// zero value has no member name.
        /// </summary>
        [EnumMember]
        None = 1,
        [EnumMember]
        New = 2,
        [EnumMember]
        Pool = 4,
        // The other relationships callers name; no caller shows their numbers, so they take the
        // next bits in order.
        [EnumMember]
        Active = 1 << 3,
        [EnumMember]
        Add = 1 << 4,
        [EnumMember]
        Attach = 1 << 5,
        [EnumMember]
        CREATE_COMPLETE_NONE = 1 << 6,
        [EnumMember]
        Create = 1 << 7,
        [EnumMember]
        CreateByOperation = 1 << 8,
        [EnumMember]
        CreateByUser = 1 << 9,
        [EnumMember]
        CreateNew = 1 << 10,
        [EnumMember]
        CreateVirtual = 1 << 11,
        [EnumMember]
        Created = 1 << 12,
        [EnumMember]
        CreatedBroken = 1 << 13,
        [EnumMember]
        DirectCreate = 1 << 14,
        [EnumMember]
        EncryptCreate = 1 << 15,
        [EnumMember]
        IS_EXISTING = 1 << 16,
        [EnumMember]
        IS_NEW = 1 << 17,
        [EnumMember]
        IS_TOP = 1 << 18,
        [EnumMember]
        LoadCreate = 1 << 19,
        [EnumMember]
        NewLocal = 1 << 20,
        [EnumMember]
        REL_ALREADY_EXIST = 1 << 21,
        [EnumMember]
        REL_CAUSE_REMOVE = 1 << 22,
        [EnumMember]
        RecordData = 1 << 23,
        [EnumMember]
        SelfCreated = 1 << 24,
        /// <summary>
        /// UnRelated is 1 &lt;&lt; 25 = 33554432, the highest bit used, which leaves bits 26 to 30
        /// free within int.
        /// </summary>
        [EnumMember]
        UnRelated = 1 << 25,
    }
}
