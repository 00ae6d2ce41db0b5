/*
 * Sets up a paged package view cache for WoC configuration files, using the WoCConfigurationFile
 * type and an optional filter.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Data.Linq;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using ViewCache;
    using Server.CommonDBConstants;

    public class WoCConfigurationFileViewCache : PackageViewCache<WoCConfigurationFile>
    {
        public WoCConfigurationFileViewCache(IFilter<WoCConfigurationFile> filter = null)
            : base(PackageType.WoCConfigurationFile, filter)
        { }
    }
}
