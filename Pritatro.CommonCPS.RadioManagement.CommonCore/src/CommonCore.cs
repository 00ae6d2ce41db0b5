namespace Pritatro.CommonCPS.RadioManagement.CommonCore
{
    /// <summary>
    /// Marks this assembly for the bootstrapper's MEF catalog; holds no state or behaviour.
    /// </summary>
    public class CommonCore
    {
    }
}
