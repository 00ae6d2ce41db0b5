using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary data structure describing record information used between UI CPS and BL. 
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class EntitySummary : IEntity
    {
        /// <summary>
        /// Set name
        /// </summary>
        [DataMember]
        public string Name { get; set;}

        /// <summary>
        /// Exception data
        /// </summary>
        [DataMember]
        public CommonExceptionData ExceptionData { get; set; }
    }
}
