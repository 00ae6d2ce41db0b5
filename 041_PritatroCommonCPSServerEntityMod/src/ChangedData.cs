/*
 * Describes a set of changed records and how to apply them: the change type, whether configuration
 * relationships or ordering changed, and the affected records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ChangedData
    {
        /// <summary>
        /// A new instance defaults to Replace with both flags false; Records starts null, not
        /// empty.
        /// </summary>
        [DataMember]
        public ChangeType Type { get; set; } = ChangeType.Replace;

        [DataMember]
        public bool ConfigRelationShipChanged { get; set; } = false;
        
        [DataMember]
        public bool OrderUpdated { get; set; } = false;

        [DataMember]
        public List<ChangedRecord> Records { get; set; }
    }
}
