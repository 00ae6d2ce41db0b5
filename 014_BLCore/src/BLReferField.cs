using System;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;

namespace BL.Core
{
    /// <summary>
    /// Implemented the base data structure of BL BLReferFieldConstData
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class BLReferFieldConstData
    {
        /// <summary>
        /// A false value marks a local reference and true a global one; false is the default.
        /// </summary>
        [DataMember]
        public bool _GlobalRefer;//Default value : false,False means local reference, True means global reference

        [DataMember]
        public IList<string> _AvaiRefSetTypeList=new List<string>();//refSetType initial value list, if _masterFieldPath is null or its value is empty, then it is global reference

        [DataMember]
        public IList<string> _masterFieldPath;//base on _masterFieldPath to calculate value 

        /// <summary>
        /// Starts as an empty string, so the value is never null unless a caller or deserializer
        /// sets it so.
        /// </summary>
        [DataMember]
        public string _resetReferenceTo = string.Empty;//Default value : string.Empty  
    }

    [DataContract(IsReference = true)]
    public class ReferFieldValueData
    {

        public ReferFieldValueData()
        {

        }

        /// <summary>
        /// Stores the referenced record's UUID and set type as given; neither argument is checked
        /// for null.
        /// </summary>
        public ReferFieldValueData(string refUUID, string refSetType)
        {
            this.ReferRecordUUID = refUUID;
            this.ReferSetType = refSetType;
        }
        [DataMember]
        public string ReferRecordUUID { get; set; }
        [DataMember]
        public string ReferSetType { get; set; }
    }
}
