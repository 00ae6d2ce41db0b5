/*
 * Carries a matrix key and a description for a migration job. The property matrixKey is not a data
 * member, and the constructor leaves JobType and the container id unset.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateMatrixKeyParameter : BatchJobParameterBase
    {
        public MatrixKey matrixKey { get; set; }
        public MigrateMatrixKeyParameter(MatrixKey matrixkey, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.matrixKey = matrixkey;
            this.JobDescription = jobDescription;
        }
    }
}
