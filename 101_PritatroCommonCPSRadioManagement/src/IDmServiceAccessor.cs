namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The accessor of the device management web services (DmServiceAccessor). Its callers use the
    /// class itself, so no member is called through the interface.
    /// </summary>
    public interface IDmServiceAccessor
    {
    }
}
