/*
 * Carries a codeplug and a description for a migration job. Codeplug has no [DataMember], so a
 * data contract serializer sends only the inherited members. The container id and JobType keep
 * their defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateCodeplugParameter : BatchJobParameterBase
    {
         public Codeplug Codeplug { get; set; }
         public MigrateCodeplugParameter(Codeplug codeplug, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.Codeplug = codeplug;
            this.JobDescription = jobDescription;
        }
    }
}
