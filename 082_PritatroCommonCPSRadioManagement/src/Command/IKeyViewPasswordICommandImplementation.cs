namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The key view password commands of the command handler that the configuration editor reads.
    /// </summary>
    public interface IKeyViewPasswordICommandImplementation
    {
        ICommandImplementation GetCurrentKeyViewPasswordCommand { get; }
    }
}
