namespace Pritatro.CommonCPS.RadioManagement.Command.Progressbar
{
    /// <summary>
    /// One step of a progress bar split into nested steps: each step can be split again, and moving
    /// a step on moves the bar of all its parents.
    /// </summary>
    public interface IProgressRateInfo
    {
        string Name { get; }

        IProgressRateInfo SetFinalStep(string stepName, bool baseTotal = false);

        IProgressRateInfo SetNextStep(string stepName, double occupiedPercentage, bool baseTotal = false);

        IProgressRateInfo SetNextStep(string stepName, int itemsCountOfStep, int totalItemsCountInChild = 0);

        void MoveNext(int increment = 1);
    }
}
