/*
 * Sets up a paged package view cache for general packages. It is fixed to the GeneralPackage type
 * and relies on the base's default null filter.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Data.Linq;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;

    public class GeneralPackageViewCache : PackageViewCache<GeneralPackage>
    {
        /// <summary>
        /// Package Type General Package
        /// </summary>
        public GeneralPackageViewCache()
            : base(PackageType.GeneralPackage)
        { }
    }
}
