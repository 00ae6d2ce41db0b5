namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Marks this assembly for the bootstrapper's MEF catalog; holds no state or behaviour.
    /// </summary>
    public class ModuleCommon
    {
    }
}
