/*
 * Helpers for release versions and for the embedded new-fields resources. GetSortReleaseVersion
 * lists a family's supported versions in sorted order. The resource helpers map or group resource
 * names by the release version encoded in each name, using the map and tag held in Consts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.ModelTiering.Engine;
using BL.Constructor.ModelTiering.Factory;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.ModelTiering.Special
{
    static class Helper
    {
        public static List<SupportVersion> GetSortReleaseVersion(ProductFamily? pf)
        {
            // A null family falls back to PCR500, and the list is sorted with SupportVersion's own
            // comparison.
            pf = pf ?? ProductFamily.PCR500;
            var mtSupportVersionList = SelectMVOFactory.CreateInstance(PACType.CCS)
                                                       .GetSupportedVersions((ProductFamily)pf)
                                                       .ToList();
            mtSupportVersionList.Sort();

            return mtSupportVersionList;
        }

        public static List<string> GetReleaseVersionResourceNames(List<string> resources, string releaseVersion)
        {
            // Returns the list stored in NewFieldsFilesMap itself, so a caller's changes to it
            // show up in the map; an unknown release gives a fresh empty list.
            if (Consts.NewFieldsFilesMap.ContainsKey(releaseVersion))
            {
                return Consts.NewFieldsFilesMap[releaseVersion];
            }
            return new List<string>();
        }

        public static Dictionary<string, List<string>> GroupResourceNamesByReleaseVersion(List<string> resources)
        {
            //refer to define rule:ModelTieringHook/Configs/NewFieldsFilesMap.xml
            var newFs = from item in resources
                        group item by GetRVersionFromResourceName(item) into g
                        select g;
            Dictionary<string, List<string>> resourceDic = new Dictionary<string, List<string>>();
            foreach (var g in newFs)
            {
                // Add cannot meet a duplicate key because each group key appears once; a name that
                // GetRVersionFromResourceName rejects throws out of the whole grouping.
                resourceDic.Add(g.Key, new List<string>());
                foreach (var r in g)
                {
                    resourceDic[g.Key].Add(r);	
                }
            }

            return resourceDic;
        }

        public static string GetRVersionFromResourceName(string resourceName)
        {
            // Drops as many leading characters as the tag has, without checking that they are the
            // tag, then keeps everything before the first ".Fields." with underscores removed. For
            // example, a remainder of "2_10.Fields.Main.xml" gives "210". Names no more than five
            // characters longer than the tag are refused.
            if (resourceName.Length <= Consts.ModelTieringNewFieldsResTag_Encrypted.Length + 5)
                throw new ArgumentException("resourceName not have enough length!");
            var rvStr = resourceName.Remove(0, Consts.ModelTieringNewFieldsResTag_Encrypted.Length);
            var ind = rvStr.IndexOf(".Fields.", StringComparison.Ordinal);
            if (ind < 0)
                throw new LegacyCommonException(CommonErrorCode.XmlFileIsNotExisted, "resourceName should named Fields.xxx.xml");
            return rvStr.Substring(0, ind).Replace("_", "");
        }
    }
}
