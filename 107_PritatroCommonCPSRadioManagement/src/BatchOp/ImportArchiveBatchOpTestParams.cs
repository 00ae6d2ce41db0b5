/*
 * Holds the feature operations, device service, logger and base batch parameters as public fields,
 * for building an archive import batch operation in tests.
 */
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using RMCBLL.Interfaces;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportArchiveBatchOpTestParams
    {
        public IFeatureOperations FeatureOperations;
        public IDeviceService DeviceService;
        public ILog Logger;
        public AbstractBatchOpTestParams AbstractBatchOpTestParams;
    }
}
