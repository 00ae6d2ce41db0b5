using System;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    /// <summary>
    /// It represents the default value type of dynamic field
    /// 1. Most of dynamic field's default value is based on a set row of radio. so, with enum, we can use different way to get a field's default value.
    /// 2. For some dynamic field, it's default value comes from multi-rows list of radio.
    /// </summary>
    [DataContract]
    [Flags]
    public enum DefaultDynProperty
    {
        /// <summary>
        /// This is normal field that is not bound to set row.
        /// </summary>
        [EnumMember]
        None = 0, 
        /// <summary>
        /// This kinds of field's default value is defined by setting its 'Default' property by absolute value.
        /// </summary>
        [EnumMember]
        DirectDefaultValue = 1,

        /// <summary>
        /// The kinds of field can get its default value by specify the set name and the a filed path of that set.
        /// </summary>
        DefaultValuePerRecord = 2,
        /// <summary>
        /// A flag like the members above. It combines with them, e.g. DirectDefaultValue |
        /// DefaultValuePerEmRecord = 1 | 4 = 5. None (0) means no flag is set.
        /// </summary>
        DefaultValuePerEmRecord = 4 
    }
}
