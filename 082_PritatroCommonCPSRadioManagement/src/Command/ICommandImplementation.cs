namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// One command of the client: Execute runs it with its parameters and returns its result;
    /// CanExecute tells whether it may run with them.
    /// </summary>
    public interface ICommandImplementation
    {
        object Execute(params object[] paras);

        bool CanExecute(params object[] paras);
    }
}
