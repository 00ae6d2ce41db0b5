/*
 * Carries a package held as LP, plus a description, for a migration job. LP is not a data member,
 * and the constructor sets neither JobType nor the container id.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateLPParameter : BatchJobParameterBase
    {
        public Package LP { get; set; }
        public MigrateLPParameter(Package package, String jobDescription) : base(ProductFamily.ASTRO25)
        {
            this.LP = package;
            this.JobDescription = jobDescription;
        }

    }
}
