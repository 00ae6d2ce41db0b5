/*
 * Keeps the work items of one progress run in insertion order, in two thread-safe queues. One
 * queue is drained as items are started; the other keeps every item for counts and diagnostic
 * summaries. The second AddItem overload builds the right item type, wires the caller's handlers
 * to it, and then enqueues it into both queues.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    public class BackgroundWorkerItemQueue
    {
        private readonly ConcurrentQueue<IBackgroundWorkerItem> _toRunWorkerItems = new ConcurrentQueue<IBackgroundWorkerItem>();
        private readonly ConcurrentQueue<IBackgroundWorkerItem> _workerItems = new ConcurrentQueue<IBackgroundWorkerItem>();

        /// <summary>
        /// True as soon as the last item has been taken to run, even while that item is still
        /// working.
        /// </summary>
        public bool Completed => 0 == _toRunWorkerItems.Count;

        public void AddItem(IBackgroundWorkerItem item)
        {
            _toRunWorkerItems.Enqueue(item);
            _workerItems.Enqueue(item);
        }

        public void AddItem(CpsProgressContext progressContext, string name, DoWorkEventHandler workHandler, RunWorkerCompletedEventHandler[] runCompletedHandlers, ProgressChangedEventHandler progressChangedHandler, BackgroundWorker bgWorker = null, bool uiItem = false)
        {
            // Dispatcher-based items ignore bgWorker and the progress handler; only the work and
            // completion handlers are attached.
            if (uiItem)
            {
                var workItem = new BackgroundUiWorkerItem(progressContext, name);
                if (null != workHandler)
                {
                    workItem.UiDoWork += workHandler;
                }

                // runCompletedHandlers itself must not be null. Null entries in it are skipped,
                // and the handlers are subscribed in array order.
                foreach (var runCompletedHandler in runCompletedHandlers.Where(r => r != null))
                {
                    workItem.UiRunWorkerCompleted += runCompletedHandler;
                }

                AddItem(workItem);
            }
            else
            {
                if (null == bgWorker)
                {
                    // A worker supplied by the caller keeps any handlers it already has; these are
                    // added alongside them.
                    bgWorker = new BackgroundWorker();
                }
                var item = new BackgroundWorkerItem(progressContext, bgWorker, name);
                if (null != workHandler)
                {
                    bgWorker.DoWork += workHandler;
                }

                foreach (var runCompletedHandler in runCompletedHandlers.Where(r => r != null))
                {
                    bgWorker.RunWorkerCompleted += runCompletedHandler;
                }

                if (null != progressChangedHandler)
                {
                    bgWorker.ProgressChanged += progressChangedHandler;
                }

                AddItem(item);
            }
        }

        /// <summary>
        /// Returns null when nothing is left to run.
        /// </summary>
        public IBackgroundWorkerItem GetToRunWorkItem()
        {
            if (_toRunWorkerItems.TryDequeue(out IBackgroundWorkerItem itemToRun))
            {
                return itemToRun;
            }

            return null;
        }

        public int WorkItemCount()
        {
            // Counts every item ever added, including the ones already started.
            return _workerItems.Count; 
        }

        public string[] GetItemsSummary()
        {
            return _workerItems.Select(w => w.ToString()).ToArray();
        }
    }
}
