namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    /// <summary>
    /// A worker that runs one step for its parent handler.
    /// </summary>
    /// <typeparam name="T">The parent handler's type.</typeparam>
    internal interface ICpsWorker<T>
        where T : ICpsWorkerContext
    {
        T ParentHandler { get; }
    }
}
