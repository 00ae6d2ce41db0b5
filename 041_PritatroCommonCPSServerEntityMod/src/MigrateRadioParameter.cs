/*
 * Migration parameter with no constructor arguments; callers assign Radio, MigrationInfo and
 * Password after construction. None of these three properties is a data member.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateRadioParameter : BatchJobParameterBase
    {
        public Radio Radio { get; set; }
        public MigrationRadioTemplateInfo MigrationInfo { get; set; }

        public string Password { get; set; }
        public MigrateRadioParameter() : base(CommonDBConstants.ProductFamily.ASTRO25)
        {

        }

    }
}
