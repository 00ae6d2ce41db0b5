namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    /// <summary>
    /// Runs its parallel flows, then its worker handlers one after another.
    /// </summary>
    internal interface IWorkerHandlerFlow
    {
        void Invoke();
    }
}
