using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    /// <summary> TRIGGER CLASES CLASES These clases hold information about set, embedded set and fieeld on what trigger is attached to.
    /// 
    [Serializable]
    [DataContract(IsReference = true)]
    public class TriggerData
    {
        [DataMember]
        public string Set { get; set; }
        [DataMember]
        public string EmbeddedSet { get; set; }
        [DataMember]
        public string Field { get; set; }
       


        /// <summary>
        /// Two-part form for a trigger on a field directly in the set; EmbeddedSet is stored as an
        /// empty string rather than null.
        /// </summary>
        public TriggerData(string setName, string fieldName) : this(setName, string.Empty, fieldName)
        {
        }

        /// <summary>
        /// Values are stored as passed; null or empty names are not rejected here.
        /// </summary>
        public TriggerData(string setName,string embeddedSetName, string fieldName)
        {
            Set = setName;
            EmbeddedSet = embeddedSetName;
            Field = fieldName;
        }
    }


}
