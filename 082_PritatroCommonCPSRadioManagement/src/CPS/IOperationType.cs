using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    /// <summary>
    /// The operation a CPS command or handler runs: the type its performance is measured under and
    /// the type the user chose.
    /// </summary>
    public interface IOperationType
    {
        OperationType OpType { get; }

        UserOperationType UserOpType { get; }
    }
}
