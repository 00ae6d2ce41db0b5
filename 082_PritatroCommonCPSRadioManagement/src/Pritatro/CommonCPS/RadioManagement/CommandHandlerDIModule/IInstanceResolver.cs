namespace Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule
{
    /// <summary>
    /// Hands out the command handlers and commands built by the CommandHandlerModule registrations.
    /// </summary>
    public interface IInstanceResolver
    {
        T Resolve<T>() where T : class;
    }
}
