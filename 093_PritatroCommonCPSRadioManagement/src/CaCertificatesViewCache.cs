/*
 * Sets up a paged package view cache for CA certificate packages. The base receives the
 * CACertificate package type, which its provider uses in page and count queries, along with any
 * optional filter.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Data.Linq; 
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.Converters;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;

    public class CaCertificatesViewCache : PackageViewCache<CACertificates>
    {
        /// <summary>
        /// Package Type CACertificate
        /// </summary>
        public CaCertificatesViewCache(IFilter<CACertificates> filter = null)
            : base(PackageType.CACertificate, filter)
        { }
    }
}
