/*
 * Carries a group and a description for a migration job. Group is not a data member, and the
 * constructor leaves JobType and the container id at their defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateGroupParameter : BatchJobParameterBase
    {
        public Group Group { get; set; }
        public MigrateGroupParameter(Group group, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.Group = group;
            this.JobDescription = jobDescription;
        }

    }
}
