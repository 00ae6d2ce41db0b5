/*
 * A data contract that pairs a top record number with default strings keyed by index; -1 is kept
 * as a named constant.
 */
namespace BL.Core.Interface
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(IsReference = true)]
    public class DefaultValuePerRecordObj
    {
        [DataMember]
        public int TopRecordNumber { get; set; }

        // Index start from "0"
        [DataMember]
        public Dictionary<int, string> DefaultValues { get; set; }

        public const int ConstIgnoreTopRecordNum = -1;
    }
}
