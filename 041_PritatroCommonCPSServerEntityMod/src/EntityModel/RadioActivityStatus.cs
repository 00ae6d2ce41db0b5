using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel.EntityModel
{
    /// <summary>
    /// When a radio was last in contact (the LastContactTime column of the radio summaries).
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class RadioActivityStatus : IEntity
    {
        [DataMember]
        public DateTime? LastContactTime { get; set; }
    }
}
