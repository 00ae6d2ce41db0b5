/*
 * Carries a package held as VA, plus a description, for a migration job. VA is not a data member,
 * and the constructor leaves JobType and the container id at their defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateVAParameter : BatchJobParameterBase
    {
        public Package VA { get; set; }
        public MigrateVAParameter(Package package, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.VA = package;
            this.JobDescription = jobDescription;
        }

    }
}
