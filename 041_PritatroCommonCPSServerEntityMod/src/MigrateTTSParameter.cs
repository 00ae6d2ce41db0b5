/*
 * Carries a package held as TTS, plus a description, for a migration job. TTS is not a data
 * member, and the constructor sets neither JobType nor the container id.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateTTSParameter : BatchJobParameterBase
    {
        public Package TTS { get; set; }
        public MigrateTTSParameter(Package package, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.TTS = package;
            this.JobDescription = jobDescription;
        }

    }
}
