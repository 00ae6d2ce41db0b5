using System.Data.Linq;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;


    /// <summary>
    /// Parent class of the package view caches
    /// </summary>
    public class PackageViewCache<T> : ViewCache<T> 
        where T : PackageBase
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="type">package type</param>
        /// <param name="filter">filter</param>
        public PackageViewCache(PackageType type, IFilter<T> filter = null)
            : base(new PackageViewProvider<T>(type), filter, 500)
        {
        }

        /// <summary>
        /// Region-restricted variant; it takes no filter, and a null region gives the same query as
        /// the type-only constructor.
        /// </summary>
        public PackageViewCache(PackageType type, int? region)
            : base(new PackageViewProvider<T>(type, region), null, 500)
        {
        }

    }
}
