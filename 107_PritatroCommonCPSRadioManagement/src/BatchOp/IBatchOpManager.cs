using System;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// The queue that runs batch operations one after another (see BatchOpManager).
    /// </summary>
    public interface IBatchOpManager
    {
        ObservableCollection<IBatchOp> BatchOpList { get; }

        IBatchOp Find(Guid id);

        IBatchOp FindByJbcId(Guid jbcId);

        void Run(IBatchOp batchOp);

        void ClearOldBatchOp();
    }
}
