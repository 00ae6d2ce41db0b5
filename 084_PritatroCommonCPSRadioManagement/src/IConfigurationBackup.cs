using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Keeps a copy of a configuration, e.g. before it is written to a device.
    /// </summary>
    public interface IConfigurationBackup
    {
        Configuration Backup(Configuration config);
    }
}
