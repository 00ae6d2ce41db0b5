/*
 * Extends JobContainer with read/write job settings: a connection method kept as a plain int,
 * Matrix2 timer and suppression values, a radio product family and a read option that are nullable
 * so they can be left unset, and a keep-user-changes flag.
 */
using System;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ReadWriteJobContainer : JobContainer
    {
        public ReadWriteJobContainer()
        {
        }

        [DataMember]
        public int ConnectionMethod { get; set; }

        [DataMember]
        public int? Matrix2SwitchoverDelayTimer { get; set; }

        [DataMember]
        public bool? Matrix2ARSSuppression { get; set; }

        [DataMember]
        public ProductFamily? RadioProductFamily { get; set; }

        [DataMember]
        public int? ReadRadioOption { get; set; }

        [DataMember]
        public bool IsKeepUserChanges { get; set; }
    }
}
