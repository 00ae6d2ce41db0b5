using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface
{
    /// <summary> 
    /// Status of field exist or not .
    /// </summary>
    public class FieldStatus
    {
        /// <summary>
        /// Set separately, so a field can be required yet absent.
        /// </summary>
        public bool Exist { get; set; }
        public bool MustExist { get; set; }

        public PartitionType PartType { get; set; }
    }
}
