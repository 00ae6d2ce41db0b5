/*
 * Caches, per product family, the max supported version from that family's MVO handler, so the
 * handler is normally asked once per family. In PAC feature test mode the cache is bypassed: the
 * handler is asked on every call and nothing is stored. The lookup and insert run under one lock,
 * so two threads cannot both add the same family.
 */
namespace BL.Constructor.Service
{
    using System.Collections.Generic;

    using BL.RFHooks;
    using BL.Utility;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// SupporttedVersionCache
    /// </summary>
    internal static class SupporttedVersionCache
    {
        /// <summary>
        /// Max supportted version
        /// </summary>
        private static readonly Dictionary<ProductFamily, BLVersion> MaxSupporttedVersion = new Dictionary<ProductFamily, BLVersion>();

        /// <summary>
        /// Synchronization object
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Get max supportte version
        /// </summary>
        /// <param name="productFamily">productFamily</param>
        /// <returns>verion</returns>
        public static BLVersion GetMaxSupporttedVer(ProductFamily productFamily)
        {
            if (GlobalUtility.FeatureTestMode == TestModeEnum.PAC)
            {
                return MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).GetMaxSupportedVersion(productFamily);
            }

            lock (lockObj)
            {
                // On a miss the value is fetched and stored inside the lock, and later calls
                // return the stored instance.
                if (!MaxSupporttedVersion.ContainsKey(productFamily))
                {
                    BLVersion item = MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).GetMaxSupportedVersion(productFamily);
                    MaxSupporttedVersion.Add(productFamily, item);
                    return item;
                }

                return MaxSupporttedVersion[productFamily];
            }
        }
    }
}
