namespace Pritatro.CommonCPS.RadioManagement.Command.Progressbar
{
    /// <summary>
    /// A command that shows its progress while it runs; callers that run a step of it report the
    /// start and end of that step.
    /// </summary>
    public interface IProgressReportingGuiCommand
    {
        void ReportProgressStartCurrentStep(IProgressRateInfo progressRateInfo);

        void ReportProgressFinishCurrentStep(IProgressRateInfo progressRateInfo);
    }
}
