namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Scheduling jobs on radios needs the radio management server: refused, as in CpsAccessor.Server.
    /// </summary>
    public partial class CpsAccessor
    {
        void IServerAccessor.CheckCompatibility() => throw NotSupported();
    }
}
