using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Key
{
    /// <summary>
    /// RAS key without its value: alias and reference counts only (the server lists keys this way
    /// without sending their secrets).
    /// </summary>
    public class RASKeyPartial : KeyBase
    {
        public RASKeyPartial(MatrixRasKeyPartial rawData) : base(rawData)
        {
        }

        public RASKeyPartial(RASKey key)
            : base(new MatrixRasKeyPartial(), key)
        {
        }
    }
}
