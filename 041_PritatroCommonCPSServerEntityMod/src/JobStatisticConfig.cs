/*
 * Settings record holding a single EnableJobLog flag, which is also marked as its Key.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class JobStatisticConfig
    {
        [DataMember]
        [Key]
        public bool EnableJobLog { get; set; }
    }
}
