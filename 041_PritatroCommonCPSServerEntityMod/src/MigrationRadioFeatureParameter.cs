/*
 * Carries a radio feature and a description for a migration job. RadioFeature is not a data
 * member, and the constructor sets neither JobType nor the container id.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrationRadioFeatureParameter : BatchJobParameterBase
    {
        public RadioFeature RadioFeature { get; set; }
        public MigrationRadioFeatureParameter(RadioFeature feature, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.RadioFeature = feature;
            this.JobDescription = jobDescription;
        }
    }
}
