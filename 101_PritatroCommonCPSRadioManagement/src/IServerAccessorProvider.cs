namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Gives the server accessor in use (ServerAccessorProvider: ServerAccessor.GetInstance).
    /// </summary>
    public interface IServerAccessorProvider
    {
        IServerAccessor GetInstance();
    }
}
