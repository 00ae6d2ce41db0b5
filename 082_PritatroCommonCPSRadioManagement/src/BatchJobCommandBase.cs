using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// For run a BatchOp command can be extend this Base class 
    /// </summary>
    public abstract class BatchJobCommandBase : SimpleCommandBase
    {
        /// <summary>
        /// Only the most recent batch op started by this command is tracked.
        /// </summary>
        private readonly IBatchOpManager _batchOpManager;

        protected BatchJobCommandBase(IBatchOpManager batchOpManager = null)
        {
            _batchOpManager = batchOpManager ?? BatchOpManager.Instance;
        }

        /// <summary>
        /// Get the batchop for this job
        /// </summary>
        protected IBatchOp BatchOp { get; private set; }

        /// <summary>
        /// Wait the batchop run complete!
        /// </summary>
        /// <returns>The job container guid of the batch op</returns>
        public Guid? WaitBatchOpDone()
        {
            // Returns null if no batch op was ever started.
            if (BatchOp != null)
            {
                // This polls every 5 ms and blocks the calling thread, with no timeout, until the
                // op completes.
                while (!BatchOp.Completed)
                {
                    System.Threading.Thread.Sleep(5);
                }

                return BatchOp.JobContainerGuid;
            }
            return null;
        }

        /// <summary>
        /// Run the batch op
        /// </summary>
        protected void ExecuteBatchOp<T>(AbstractBatchOp<T> op)
        {
            // The creation time is set before the op is stored and run, so it is already in place
            // when the manager gets it.
            op.CreatedTime = DateTime.UtcNow;
            BatchOp = op;

            _batchOpManager.Run(op);
        }
    }
}
