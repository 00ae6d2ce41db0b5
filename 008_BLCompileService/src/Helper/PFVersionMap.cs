/*
 * Caches the supported BL versions per product family, with one cache per feature test mode. The
 * constructor registers every ProductFamily member carrying DefinedPACTypeAttribute with a null
 * placeholder. GetSupportedVersions fills a placeholder on the first request, from the MVO handler
 * for that family, and then returns the stored list. Families without the attribute are never
 * registered and make the lookup throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

using BL.Compile.Service.Interface.Helper;
using BL.Constructor.Service;
using BL.Utility;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Compile.Definitions;
using BL.Compile.Interface;

namespace BL.Compile.Service.Helper
{
    class PFVersionMap : IPFVersionMap
    {
        /// <summary>
        /// Keys are fixed at construction; values start null and are loaded lazily under locker.
        /// </summary>
        private readonly Dictionary<ProductFamily, IList<BLVersion>> verDict;

        public IList<BLVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            // The check, load and store all run under one lock, so concurrent first calls for a
            // family do not load in parallel.
            lock (locker)
            {
                if (verDict.ContainsKey(productFamily))
                {
                    // A null value means not loaded yet; if the handler itself returns null, the
                    // next call asks the handler again.
                    if (verDict[productFamily] == null)
                    {
                        verDict[productFamily] = MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).GetSupportedVersions(productFamily);
                    }
                    return verDict[productFamily];
                }
            }
            // Reached only when the constructor did not register the family.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid ProductFamily {0}", productFamily));
        }

        /// <summary>
        /// Each distinct GlobalUtility.FeatureTestMode value gets its own map, built on first
        /// access and reused afterwards.
        /// </summary>
        internal static IPFVersionMap Instance
        {
            get
            {
                // Locking the static dictionary keeps two threads from adding the same mode twice.
                lock (mapDic)
                {
                    if (!mapDic.ContainsKey(GlobalUtility.FeatureTestMode))
                    {
                        mapDic.Add(GlobalUtility.FeatureTestMode, new PFVersionMap());
                    }
                    return mapDic[GlobalUtility.FeatureTestMode];
                }
            }
        }

        readonly object locker = new object();

        private PFVersionMap()
        {
            lock (locker)
            {
                if (verDict == null)
                {
                    verDict = new Dictionary<ProductFamily, IList<BLVersion>>();
                    var type = typeof(ProductFamily);

                    // Enum.GetValues yields every declared value, and GetMember on the value's
                    // name finds the enum field so its attributes can be read.
                    foreach (var val in (ProductFamily[])Enum.GetValues(type))
                    {
                        var memInfo = type.GetMember(val.ToString());
                        if (memInfo.Length == 0)
                        {
                            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "invalid productfamily {0}", val));
                        }

                        var productFamilyAttributes = (DefinedPACTypeAttribute[])memInfo[0].GetCustomAttributes(typeof(DefinedPACTypeAttribute), false);
                        // Only members marked with DefinedPACTypeAttribute become keys.
                        if (productFamilyAttributes != null && productFamilyAttributes.Length >= 1)
                        {
                            try
                            {
                                verDict[val] = null;
                            }
                            catch
                            {
                                Loger.Debug("Cannot get supported versions for " + val.ToString());
                            }
                        }
                    }
                }
            }
        }

        static readonly Dictionary<TestModeEnum, PFVersionMap> mapDic = new Dictionary<TestModeEnum, PFVersionMap>();
    }
}
