/*
 * Creates one Configuration, chosen by RuntimeInfo.PACIdentifier, on the first call and returns
 * that same instance afterwards: ASTRO gives APXConfiguration, PCR gives MatrixConfiguration and
 * TELTERA gives TELTERAConfiguration.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.ConfigEditor
{
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.Server.EntityModel;
    public static class ConfigurationFactory
    {
        static Configuration instance = null;
        public static Configuration GetInstance()
        {
            // For any other identifier nothing is assigned, so the call returns null and the next
            // call tries again.
            if (instance == null)
            {
                if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
                {
                    instance = new APXConfiguration();
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                {
                    instance = new MatrixConfiguration();
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA)
                {
                    instance = new TELTERAConfiguration();
                }
            }

            return instance;
        }
    }
}
