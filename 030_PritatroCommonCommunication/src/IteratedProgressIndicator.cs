using System;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The progress of one step of a job: the step's progress (0 to 1) fills the given share of
    /// the parent's progress, starting where the parent stood when the step began. A null parent
    /// takes the progress and reports it nowhere.
    /// </summary>
    internal sealed class IteratedProgressIndicator : IProgressIndicator
    {
        private readonly IProgressIndicator parent;
        private readonly double share;
        private readonly double start;

        public IteratedProgressIndicator(IProgressIndicator parent, double share)
        {
            this.parent = parent;
            this.share = share;
            start = parent != null ? parent.CurrentProgress : 0.0;
        }

        public ProgressStatus CurrentStatus
        {
            get { return parent != null ? parent.CurrentStatus : default(ProgressStatus); }
        }

        public double CurrentProgress { get; private set; }

        public void UpdateProgress(double progress)
        {
            CurrentProgress = progress;
            parent?.UpdateProgress(ToParent(progress));
        }

        public void UpdateProgress(double progress, ProgressStatus status)
        {
            CurrentProgress = progress;
            parent?.UpdateProgress(ToParent(progress), status);
        }

        public void SetCurrentScope(int start, int end)
        {
            parent?.SetCurrentScope(start, end);
        }

        private double ToParent(double progress)
        {
            return Math.Min(1.0, start + share * progress);
        }
    }
}
