/*
 * Sets up a paged package view cache for language packs. The constructor takes no parameters, so
 * the cache always uses the LanguagePack type with no filter and a null region.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Data.Linq; 
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.Converters;
    using Server.CommonDBConstants;

    public class LanguagePackViewCache : PackageViewCache<LanguagePack>
    {
        /// <summary>
        /// Package Type LanguagePack
        /// </summary>
        public LanguagePackViewCache()
            : base(PackageType.LanguagePack)
        {
            
        }
    }
}
