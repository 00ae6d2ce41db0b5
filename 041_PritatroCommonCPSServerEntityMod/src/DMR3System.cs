using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// DMR3 System Configuration, used between BL and UI
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DMR3System : CloneableObj
    {
        /// <summary>
        /// UUID
        /// </summary>
        [DataMember]
        public Guid? SystemUuid { get; set; }

        /// <summary>
        /// System alias
        /// </summary>
        [DataMember]
        public string SystemAlias { get; set; }

        /// <summary>
        /// Authentication required
        /// </summary>
        [DataMember]
        public string AuthenticationRequired { get; set; }
    }
}
