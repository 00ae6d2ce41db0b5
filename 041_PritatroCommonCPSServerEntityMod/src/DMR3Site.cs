using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// DMR3 Site Configuration, used between BL and UI
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DMR3Site : CloneableObj     
    {       
        /// <summary>
        /// System UUID
        /// </summary>
        [DataMember]
        public Guid? SystemUuid { get; set; }

        /// <summary>
        /// Site UUID
        /// </summary>
        [DataMember]
        public Guid? SiteUuid { get; set; }

        /// <summary>
        /// Site ID
        /// </summary>
        [DataMember]
        public int? SiteID { get; set; }

        /// <summary>
        /// Site alias
        /// </summary>
        [DataMember]
        public string SiteAlias { get; set; }
        
        /// <summary>
        /// Site type
        /// </summary>
        [DataMember]
        public string SiteType { get; set; }
    }
}
