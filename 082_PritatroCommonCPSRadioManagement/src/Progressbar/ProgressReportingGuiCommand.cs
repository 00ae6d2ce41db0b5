/*
 * Serves as a base for commands that run inside a progress window and report progress through a
 * shared ProgressContext. Subclasses set BaseProgressRateInfo and then wrap steps with the start
 * and finish report methods, each of which reads the overall rate from BaseProgressRateInfo. The
 * shown rate only ever rises, and the shown text is the current round prefix followed by the step
 * description.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Windows.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Command.Progressbar
{
    internal abstract class ProgressReportingGuiCommand : CommandBase, IProgressReportingGuiCommand
    {
        private const int MinProgressRate = 0;
        private const int MaxProgressRate = 100;

        private readonly ProgressContext _progressContex = new ProgressContext();
        /// <summary>
        /// Overall progress tracker; every report method does nothing while it is null.
        /// </summary>
        protected ProgressRateInfo BaseProgressRateInfo;
        private string _descriptionCurrentRounds;
        private string _description;

        protected ProgressReportingGuiCommand() : base(default, default)
        {
        }

        /// <summary>
        /// Only increases are stored; for example, setting 40 after 55 keeps 55, so the bar never
        /// moves backwards.
        /// </summary>
        protected double ProgressRate
        {
            get { return _progressContex.Rate; }
            set
            {
                if (value > _progressContex.Rate)
                {
                    _progressContex.Rate = value;
                }
            }
        }

        protected string Description
        {
            get { return _description; }
            set
            {
                // Keeps the current text when the new value is a prefix of it, so "Set" after "Set
                // A" keeps "Set A"; an empty value always clears it. The context text is rebuilt
                // on every set, so a changed round prefix is also picked up.
                if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(_description) || !_description.StartsWith(value))
                {
                    _description = value;
                }
                _progressContex.Description = FormattableString.Invariant($"{_descriptionCurrentRounds}{_description}");
            }
        }

        public override object Execute(params object[] paras)
        {
            object result;
            ProgressRate = MinProgressRate;
            InteractionHelper.InteractionFactory.GetInstance().ShowSTAProgressWindow(_progressContex);
            try
            {
                result = default;
                // The window is shown first; Invoke then waits while base.Execute runs at
                // ContextIdle priority on the current dispatcher, and it captures the result.
                Dispatcher.CurrentDispatcher.Invoke(() => { result = base.Execute(paras); }, DispatcherPriority.ContextIdle);
                return result;
            }
            finally
            {
                // Runs even when execution throws, so the window always ends at 100.
                ProgressRate = MaxProgressRate;
            }
        }

        public void ReportProgressStartCurrentIteration(IProgressRateInfo progressRateInfo)
        {
            if (BaseProgressRateInfo == default || progressRateInfo == default)
            {
                return;
            }
            // Stores the round name plus a line break as a prefix; it reaches the display only
            // when Description is next set.
            _descriptionCurrentRounds = string.IsNullOrEmpty(progressRateInfo.Name) ? string.Empty : FormattableString.Invariant($"{progressRateInfo.Name}\r\n");
            double progressRateReport = BaseProgressRateInfo.CurrentRate;
            ProgressRate = progressRateReport;
        }

        public void ReportProgressStartCurrentStep(IProgressRateInfo progressRateInfo)
        {
            if (BaseProgressRateInfo == default || progressRateInfo == default)
            {
                return;
            }
            string description = progressRateInfo.Name;
            Description = description;
            double progressRateReport = BaseProgressRateInfo.CurrentRate;
            ProgressRate = progressRateReport;
        }

        protected void ReportProgress()
        {
            if (BaseProgressRateInfo == default)
            {
                return;
            }
            // Clearing the description and advancing the base by one marks the end of a round.
            Description = string.Empty;
            BaseProgressRateInfo.MoveNext(1);
            double progressRateReport = BaseProgressRateInfo.CurrentRate;
            ProgressRate = progressRateReport;
        }

        public void ReportProgressFinishCurrentStep(IProgressRateInfo progressRateInfo)
        {
            if (BaseProgressRateInfo == default || progressRateInfo == default)
            {
                return;
            }
            // Advances the given step rather than the base, then reads the overall rate from the
            // base.
            progressRateInfo.MoveNext(1);
            double progressRateReport = BaseProgressRateInfo.CurrentRate;
            ProgressRate = progressRateReport;
        }
    }
}
