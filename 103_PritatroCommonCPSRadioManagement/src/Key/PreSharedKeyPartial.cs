using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Key
{
    /// <summary>
    /// Pre-shared key without its value: alias and reference counts only (the server lists keys this way
    /// without sending their secrets).
    /// </summary>
    public class PreSharedKeyPartial : KeyBase
    {
        public PreSharedKeyPartial(MatrixPreSharedKeyPartial rawData) : base(rawData)
        {
        }

        public PreSharedKeyPartial(PreSharedKey key)
            : base(new MatrixPreSharedKeyPartial(), key)
        {
        }
    }
}
