/*
 * Maps an archive type to the operation that opens it, passing the shared internal instances and
 * both operation types to the new object.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class ArchiveOperationCreator : IArchiveOperationCreator
    {
        private readonly ICpsInternalInstances _cpsInternalInstances;
        public ArchiveOperationCreator(ICpsInternalInstances cpsInternalInstances)
        {
            _cpsInternalInstances = cpsInternalInstances;
        }

        public IArchiveOperation CreateArchiveOperation(Cps2ArchiveTypes archiveType, OperationType opType, UserOperationType userOpType)
        {
            // TempCodeplug, ExtendCtb and XCtb get dedicated operations. Unknown returns null, so
            // callers must check for it. Any other type falls to GeneralArchiveOperation.
            switch (archiveType)
            {
                case Cps2ArchiveTypes.TempCodeplug: return new TempArchiveOperation(_cpsInternalInstances, opType, userOpType);
                case Cps2ArchiveTypes.ExtendCtb: return new Ctb2ArchiveOperation(_cpsInternalInstances, opType, userOpType);
                case Cps2ArchiveTypes.XCtb: return new XctbArchiveOperation(_cpsInternalInstances, opType, userOpType);
                case Cps2ArchiveTypes.Unknown: return null;
                default: return new GeneralArchiveOperation(_cpsInternalInstances, opType, userOpType);
            }
        }


    }
}
