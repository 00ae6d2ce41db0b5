namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Hands every module the one IRegistryAndSetting of the process.
    /// </summary>
    public class RegistryAndSettingProxy
    {
        private static readonly RegistryAndSettingProxy instance = new RegistryAndSettingProxy();

        private RegistryAndSettingProxy()
        {
        }

        public static RegistryAndSettingProxy GetInstance()
        {
            return instance;
        }

        public IRegistryAndSetting RegistryAndSetting { get; } = new Global.RegistryAndSetting();
    }
}
