/*
 * Holds the progress of clearing one kind of data, marked by a ClearDataType value, as a
 * serializable record with a total count, a finished count, a reason text and a description.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable,
    DataContract(IsReference = true)]
    public class ClearDataInfo
    {
        [DataMember]
        public Int32 TotalCount { get; set; }
        [DataMember]
        public Int32 FinishCount { get; set; }
        [DataMember]
        public String Reason { get; set; }
        [DataMember]
        public ClearDataType DataType { get; set; }
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Both counts start at zero and Reason starts empty, so a new entry reads as nothing done
        /// yet.
        /// </summary>
        public ClearDataInfo(ClearDataType dataType, string description)
        {
            TotalCount = 0;
            FinishCount = 0;
            Reason = "";
            DataType = dataType;
            Description = description;
        }
    }
}
