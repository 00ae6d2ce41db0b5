/*
 * Serializable snapshots of a comparison: for each node, the old, new and selected values keyed by
 * string, plus a list of per-field entries. IsReference = true makes the DataContractSerializer
 * keep shared and cyclic references instead of copying them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    [DataContract(IsReference = true)]
    public class CompareResult
    {
        [DataMember]
        public INode Node;
        [DataMember]
        public IDictionary<string, Object> OldValues;
        [DataMember]
        public IDictionary<string, Object> NewValues;
        [DataMember]
        public IDictionary<string, Boolean> SelValues;
        [DataMember]
        public IList<FieldProperty> LstFieldProp;
    }

    /// <summary>
    /// One field's entry in a comparison: its name, whether it is selected, both values and whether
    /// they differ.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FieldProperty
    {
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public Boolean IsSelected { get; set; }
        [DataMember]
        public Object OldValue { get; set; }
        [DataMember]
        public Object NewValue { get; set; }
        [DataMember]
        public Boolean IsDifferent { get; set; }
    }
}
