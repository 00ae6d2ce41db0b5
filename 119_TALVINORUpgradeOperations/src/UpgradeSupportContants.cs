using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Upgrade.Operations
{
    #region Constants
    /// <summary>
    /// IPSiteCon is in every list but has no processor in UpgradeFactoryMethod. PCR and MOTOTRBO
    /// are the families of the PCR line's radios (038 FromCCCProductFamily), whose platform is the
    /// Matrix one; the desktop program updates and recovers them.
    /// </summary>
    public static class UpgradeSupportContants
    {
        public static ProductFamily[] UpgradeSupportProductFamily { get; } = new[] { ProductFamily.Astro25,
                ProductFamily.NonMenuR25K, ProductFamily.Phoenix, ProductFamily.ParadiseSmartNetRepeater,ProductFamily.ParadisePrime, ProductFamily.MatrixPlatform,
                ProductFamily.IPSiteCon, ProductFamily.PCR, ProductFamily.MOTOTRBO};
        public static ProductFamily[] DepotUpgradeSupportProductFamilyNormalAndBoot { get; } = new[] { ProductFamily.Astro25,
                ProductFamily.NonMenuR25K,ProductFamily.IPSiteCon};

        public static ProductFamily[] RecoverSupportProductFamily { get; } = new[] { ProductFamily.Astro25 ,
                ProductFamily.NonMenuR25K,ProductFamily.IPSiteCon, ProductFamily.PCR, ProductFamily.MOTOTRBO};

    }
    #endregion
}
