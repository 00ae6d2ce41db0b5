namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Marks the configuration editor assembly for the bootstrapper's MEF catalog; holds no members.
    /// </summary>
    public class ModuleConfigurationEditor
    {
    }
}
