using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    /// <summary>
    /// Gives the archive operation that opens an archive of the given type.
    /// </summary>
    public interface IArchiveOperationCreator
    {
        IArchiveOperation CreateArchiveOperation(Cps2ArchiveTypes archiveType, OperationType opType, UserOperationType userOpType);
    }
}
