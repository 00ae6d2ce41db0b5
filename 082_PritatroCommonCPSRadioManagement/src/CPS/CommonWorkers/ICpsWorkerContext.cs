using System;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    /// <summary>
    /// What a worker reads from the handler or operation that runs it: the shared instances, the
    /// logger, the operation and the archive it works on.
    /// </summary>
    public interface ICpsWorkerContext : IOperationType
    {
        ICpsInternalInstances CpsInternalInstances { get; }

        ILog Logger { get; }

        Guid ArchiveGuid { get; set; }
    }
}
