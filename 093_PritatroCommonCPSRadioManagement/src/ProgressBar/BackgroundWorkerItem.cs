/*
 * Pairs a BackgroundWorker with its progress context and display name so the queue can start it.
 * Completion and progress reporting come from handlers attached to the worker itself. Equality and
 * hashing use the display text, as in the dispatcher-based item.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    public class BackgroundWorkerItem : IBackgroundWorkerItem
    {
        public string Name
        {
            get;
        }

        public CpsProgressContext ProgressContext
        {
            get;
        }

        public System.Guid Identifier { get; } = System.Guid.NewGuid();

        public BackgroundWorker Worker
        {
            get;
        }

        public BackgroundWorkerItem(CpsProgressContext progressContext, BackgroundWorker worker, string name)
        {
            ProgressContext = progressContext;
            Worker = worker;
            // Set so that calling ReportProgress from DoWork does not throw and ProgressChanged
            // subscribers receive the updates.
            Worker.WorkerReportsProgress = true;
            Name = name;
        }

        public void RunWorker()
        {
            // Returns at once; the work runs on a pool thread and RunWorkerCompleted signals its
            // end.
            Worker.RunWorkerAsync();
        }

        public override string ToString()
        {
            if(!string.IsNullOrEmpty(Name))
            {
                return string.Format("{0} - {1}", Name, ProgressContext);
            }else
            {
                return ProgressContext.ToString();
            }
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var item = obj as BackgroundWorkerItem;
            return  item?.ToString() == ToString();
        }
    }
}
