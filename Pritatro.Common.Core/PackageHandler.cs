namespace Pritatro.Common.Utility
{
    /// <summary>
    /// The check that a codeplug package (its title, product and release quarter) may be installed
    /// under the user's entitlement. The entitlement service is not available here and the check
    /// stays in force, so no package passes it.
    /// </summary>
    public class PackageHandler
    {
        private readonly string title;
        private readonly string product;
        private readonly string releaseQuarter;

        public PackageHandler(string title, string product, string releaseQuarter)
        {
            this.title = title;
            this.product = product;
            this.releaseQuarter = releaseQuarter;
        }

        public bool IsProperPackage()
        {
            return false;
        }
    }
}
