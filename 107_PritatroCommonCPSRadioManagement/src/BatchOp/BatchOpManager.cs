/*
 * Schedules batch operations through one shared instance. Run adds an operation to pendingOpList
 * and to the observable BatchOpList that callers see. StartNextBatchOp moves the head of the
 * pending list into batchOpList, the running set, and starts it. When an operation raises
 * RunWorkerCompleted, it leaves the running or pending list, is queued in legacyOpList, and the
 * next operation is tried. ClearOldBatchOp later drops those finished operations from BatchOpList.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class BatchOpManager : IBatchOpManager
    {
        private static readonly BatchOpManager _instance = new BatchOpManager();

        private readonly List<IBatchOp> batchOpList = new List<IBatchOp>();

        private readonly Queue<IBatchOp> legacyOpList = new Queue<IBatchOp>();

        private readonly List<IBatchOp> pendingOpList = new List<IBatchOp>();

        private BatchOpManager()
        {
            this.BatchOpList = new ObservableCollection<IBatchOp>();
        }

        public static IBatchOpManager Instance
        {
            get { return _instance; }
        }

        public ObservableCollection<IBatchOp> BatchOpList { get; private set; }

        /// <summary>
        /// True while any operation is running; queued operations alone do not count.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                lock (this.batchOpList)
                {
                    return this.batchOpList.Any();
                }
            }
        }

        public IBatchOp Find(Guid id)
        {
            return this.BatchOpList.Where(rc => rc.ID == id).FirstOrDefault();
        }

        public IBatchOp FindByJbcId(Guid jbcId)
        {
            return this.BatchOpList.Where(rc => rc.JobContainerGuid == jbcId).FirstOrDefault();
        }

        public void Run(IBatchOp batchOp)
        {
            lock (this.pendingOpList)
            {
                pendingOpList.Add(batchOp);

                this.BatchOpList.Add(batchOp);
                batchOp.RunWorkerCompleted += this.batchOp_RunWorkerCompleted;
            }

            this.StartNextBatchOp();
        }

        /// <summary>
        /// Does its work on a thread-pool task and returns at once. An operation not found in the
        /// running list completed while still pending, for example one cancelled before it started,
        /// so it is removed from the pending list instead.
        /// </summary>
        private void batchOp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Tasks.Task.Run(() =>
                {
                    IBatchOp op = (IBatchOp)sender;
                    lock (batchOpList)
                    {
                        if (batchOpList.Contains(op))
                        {
                            batchOpList.Remove(op);
                        }
                        else
                        {
                            lock (pendingOpList)
                            {
                                pendingOpList.Remove(op);
                            }
                        }

                        lock (legacyOpList)
                        {
                            legacyOpList.Enqueue(op);
                        }
                    }

                    this.StartNextBatchOp();
                });
        }

        /// <summary>
        /// Starts at most one operation per call, in arrival order. An operation whose IsSafe is
        /// false waits until nothing is running, and while it waits at the head nothing behind it
        /// starts. A safe operation starts even while others are running. Locks are taken
        /// batchOpList first, then pendingOpList, the same order the completion handler uses.
        /// </summary>
        private void StartNextBatchOp()
        {
            lock (batchOpList)
            {
                lock (pendingOpList)
                {
                    if (!pendingOpList.Any())
                    {
                        return;
                    }

                    IBatchOp batchOp = pendingOpList[0];
                    if (!batchOp.IsSafe && batchOpList.Any())
                    {
                        return;
                    }

                    pendingOpList.RemoveAt(0);
                    batchOpList.Add(batchOp);
                    batchOp.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Removes from BatchOpList only operations that have completed; running and pending ones
        /// stay.
        /// </summary>
        public void ClearOldBatchOp()
        {
            lock (legacyOpList)
            {
                foreach (var batchOp in this.legacyOpList)
                {
                    this.BatchOpList.Remove(batchOp);
                }

                legacyOpList.Clear();
            }
        }
    }
}
