/*
 * Sets up a paged package view cache for firmware packages. Unlike the caches that take a filter,
 * it has none, so the base gets null.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Data.Linq; 
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.Converters;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Server.CommonDBConstants;

    public class FirmwareViewCache : PackageViewCache<Firmware>
    {
        public FirmwareViewCache()
            : base(PackageType.Firmware)
        {
        }
    }
}
