namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Marker that names this assembly for the bootstrapper's MEF catalog; holds no state or behaviour.
    /// </summary>
    public class ModulePreSharedKey
    {
    }
}
