namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The system key service of the ASTRO line. The container only holds a field of it; no
    /// caller names a member.
    /// </summary>
    public interface ISystemKeyService
    {
    }
}
