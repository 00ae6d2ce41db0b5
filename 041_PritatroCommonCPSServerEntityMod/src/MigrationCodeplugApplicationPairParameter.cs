/*
 * Carries a pair that keys a TELTERAApplication by a Guid, plus a description, for a migration
 * job. The pair property is not a data member, and the constructor sets neither JobType nor the
 * container id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrationCodeplugApplicationPairParameter : BatchJobParameterBase
    {
        public KeyValuePair<Guid, TELTERAApplication> CodeplugApplicationPair { get; set; }
        public MigrationCodeplugApplicationPairParameter(KeyValuePair<Guid, TELTERAApplication> kvp, String jobDescription) : base(ProductFamily.ASTRO25)
        {
            this.CodeplugApplicationPair = kvp;
            this.JobDescription = jobDescription;
        }

    }
}
