/*
 * Carries a TELTERAPassword and a description for a migration job. Password is not a data member,
 * and the constructor leaves JobType and the container id unset.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrationPasswordParameter : BatchJobParameterBase
    {
        public TELTERAPassword Password { get; set; }
        public MigrationPasswordParameter(TELTERAPassword password, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.Password = password;
            this.JobDescription = jobDescription;
        }

    }
}
