/*
 * Migration parameter with no constructor arguments; callers assign JobContainerInstence
 * afterwards, and it is not a data member.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateJobParameter : BatchJobParameterBase
    {
        public ReadWriteJobContainer JobContainerInstence { get; set; }
        public MigrateJobParameter() : base(CommonDBConstants.ProductFamily.ASTRO25)
        {

        }
        
    }
}
