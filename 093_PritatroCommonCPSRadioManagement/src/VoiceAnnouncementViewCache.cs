/*
 * Sets up a paged package view cache for voice announcement packages. It passes the
 * VoiceAnnouncement type and an optional filter, which defaults to null, to the shared package
 * base.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Data.Linq; 
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.Converters;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;

    public class VoiceAnnouncementViewCache : PackageViewCache<VoiceAnnouncement>
    {
        public VoiceAnnouncementViewCache(IFilter<VoiceAnnouncement> filter = null)
            : base(PackageType.VoiceAnnouncement, filter)
        {
            
        }
    }
}
