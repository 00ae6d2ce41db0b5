/*
 * Serializable pair of a feature name and comments that implements IEntity. IsReference makes
 * DataContractSerializer write a shared instance once and refer back to it after that.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ApplicationFeatureSummary: IEntity
    {
        [DataMember]
        public string FeatureName { get; set; }

        [DataMember]
        public string Comments { get; set; }
    }
}
