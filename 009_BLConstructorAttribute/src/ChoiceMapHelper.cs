/*
 * Supplies value-choice lists (LOVs) for an enum-like type T, keeping only the choices whose
 * original release is no newer than a configured maximum release. GetInstance stores the release
 * and the handler factory in static fields shared by every ChoiceMapHelper<T> of the same T. It
 * must therefore be called before any lookup, and a later call changes what all existing instances
 * see. Lookups go through GetMapChoice. In FakeLOV test mode the lists are reloaded and filtered
 * on each call; otherwise they are merged once per product line and release into a static cache.
 * Results from the public lookups are always fresh copies.
 */
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using ChoiceDesc = BL.Constructor.Interface.ChoiceDesc;

namespace BL.Constructor.Attribute
{
    public class ChoiceMapHelper<T> where T : struct, IConvertible
    {
        /// <summary>
        /// Keyed by product line and release. Each value maps an LOV name to its filtered choice
        /// list. Entries are added but never removed.
        /// </summary>
        private static readonly Dictionary<(PACType, string), Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>> _choiceCache = new Dictionary<(PACType, string), Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>>();
        /// <summary>
        /// Starts empty. Against an empty maximum, any choice with non-empty release text sorts
        /// above it and is dropped, so GetInstance has to set a real release.
        /// </summary>
        private static string _supportedMaxReleaseVer = string.Empty;
        private static IRFHandlerFactory _rfHandlerFactory;

        private static readonly object lockObj = new object();

        public static ChoiceMapHelper<T> GetInstance(string supportedMaxReleaseVer, IRFHandlerFactory rfHandlerFactory)
        {
            // The real-mode cache keeps the lists of each product line and release apart.
            _supportedMaxReleaseVer = supportedMaxReleaseVer;
            _rfHandlerFactory = rfHandlerFactory;

            // The instance has no state of its own; every member reads the static fields.
            return new ChoiceMapHelper<T>();
        }

        public List<KeyValuePair<T, ValueChoiceInfo>> GetValueChoiceMap(PACType curPac, string choicesMapName)
        {
            // Copied so that a caller who edits the list or its entries cannot change the cached
            // list.
            return ManuallyClone(GetMapChoice(curPac, choicesMapName));
        }

        public List<KeyValuePair<T, ValueChoiceInfo>> GetPrependItems(PACType curPac, string prependMapName)
        {
            return ManuallyClone(GetMapChoice(curPac, prependMapName));
        }

        /// <summary>
        /// Each copy keeps the key, and its new ValueChoiceInfo gets only Name and Visibility from
        /// the source choice.
        /// </summary>
        public List<KeyValuePair<T, ValueChoiceInfo>> ManuallyClone(List<KeyValuePair<T, ChoiceDesc>> myObj)
        {
            var objectCopy = new List<KeyValuePair<T, ValueChoiceInfo>>();
            foreach (var i in myObj)
            {
                var desc = new ValueChoiceInfo()
                {
                    Name = i.Value.ValueChoiceInfo.Name,
                    Visibility = i.Value.ValueChoiceInfo.Visibility
                };

                var tempKeyValue = new KeyValuePair<T, ValueChoiceInfo>(i.Key, desc);
                objectCopy.Add(tempKeyValue);
            }
            return objectCopy;
        }

        private List<KeyValuePair<T, ChoiceDesc>> GetMapChoice(PACType curPac, string prependMapName)
        {
            // Fake mode bypasses the cache, so test LOV data is reloaded on every call.
            if (GlobalUtility.FeatureTestMode == TestModeEnum.FakeLOV)
                return GetFakeMapChoice(curPac, prependMapName);
            return GetRealMapChoice(curPac, prependMapName);
        }

        private List<KeyValuePair<T, ChoiceDesc>> GetFakeMapChoice(PACType curPac, string mapChoiceName)
        {
            var loVList = new List<KeyValuePair<T, ChoiceDesc>>();
            if (string.IsNullOrEmpty(mapChoiceName))
            {
                return loVList;
            }

            // Both dictionaries are loaded and filtered on every call. The product-line list is
            // checked before the common one.
            var loVDic = FilterOutNotSupportedChoices(curPac, _rfHandlerFactory.GetConstManager(curPac).LoadLovDic<T>());
            var commonLoVDic = FilterOutNotSupportedChoices(curPac, _rfHandlerFactory.GetCommonConstManager().LoadLovDic<T>());

            if (loVDic.ContainsKey(mapChoiceName))
            {
                return loVDic[mapChoiceName];
            }

            if (commonLoVDic.ContainsKey(mapChoiceName))
            {
                return commonLoVDic[mapChoiceName];
            }

            // An unknown name is logged and yields an empty list rather than an error.
            BlLogManager.GetLogger("Radio_Feature_Metadata_Logger").Warn("LOV definition error, Lov name", mapChoiceName);

            return loVList;
        }

        private List<KeyValuePair<T, ChoiceDesc>> GetRealMapChoice(PACType curPac, string mapChoiceName)
        {
            var loVList = new List<KeyValuePair<T, ChoiceDesc>>();
            if (string.IsNullOrEmpty(mapChoiceName))
            {
                return loVList;
            }

            Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> loVDic = null;

            // The cache is read under the lock too, since a Dictionary read is not safe while
            // another thread adds a product line; the lock stops two threads from both adding it.
            lock (lockObj)
            {
                var cacheKey = (curPac, _supportedMaxReleaseVer);
                if (!_choiceCache.ContainsKey(cacheKey))
                {
                    // Product-line LOVs are loaded first, and common ones only fill in names the
                    // product line lacks. A product-line list therefore overrides a common list of
                    // the same name.
                    var pacSpecLovDictionary = FilterOutNotSupportedChoices(curPac, _rfHandlerFactory.GetConstManager(curPac).LoadLovDic<T>());
                    var commonLovDictionary = FilterOutNotSupportedChoices(curPac, _rfHandlerFactory.GetCommonConstManager().LoadLovDic<T>());
                    foreach (var dictionatyEntry in commonLovDictionary)
                    {
                        if (!pacSpecLovDictionary.ContainsKey(dictionatyEntry.Key))
                            pacSpecLovDictionary.Add(dictionatyEntry.Key, dictionatyEntry.Value);
                    }
                    _choiceCache.Add(cacheKey, pacSpecLovDictionary);
                }

                loVDic = _choiceCache[cacheKey];
            }

            // The cached dictionary is not modified after it is added, so it is read here after
            // the lock is released.
            if (loVDic.ContainsKey(mapChoiceName))
            {
                // This is the cached list itself; the public methods clone it before returning it.
                return loVDic[mapChoiceName];
            }

            BlLogManager.GetLogger("Radio_Feature_Metadata_Logger").Warn("LOV definition error, Lov name", mapChoiceName);

            return loVList;
        }

        /// <summary>
        /// Filters out choices that are not supported, depending on the supported maximum release version.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> FilterOutNotSupportedChoices(PACType curPac, Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> rawData)
        {
            var returnData = new Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>();

            foreach (var data in rawData)
            {
                // Every LOV name is kept even if all its choices are filtered out, in which case
                // its list is empty.
                returnData.Add(data.Key, new List<KeyValuePair<T, ChoiceDesc>>());

                // With a maximum of "R10.2", a choice from "R9.5" is kept and one from "R11" is
                // dropped.
                foreach (var kvp in data.Value)
                {
                    // Dot-separated numeric parts are compared as numbers, other parts as
                    // culture-aware text. A null OriginalReleaseVer sorts lowest and is
                    // always kept.
                    if (CompareReleaseVer(kvp.Value.OriginalReleaseVer, _supportedMaxReleaseVer) <= 0)
                    {
                        returnData[data.Key].Add(new KeyValuePair<T, ChoiceDesc>(kvp.Key, kvp.Value));
                    }
                }
            }
            return returnData;
        }

        /// <summary>
        /// Returns negative, zero or positive, like CompareTo. Parts are compared pairwise up to
        /// the shorter length, and the first difference decides. If all shared parts match, the
        /// version with fewer parts is lower, so "1.2" sorts below "1.2.1".
        /// </summary>
        public static int CompareReleaseVer(string left, string right)
        {
            // With a null side the whole strings are compared, which puts null below any string
            // and makes two nulls equal. A null maximum release therefore drops every choice that
            // has a release.
            if (left == null || right == null)
                return string.Compare(left, right, StringComparison.CurrentCultureIgnoreCase);
            var leftParts = left.Split('.');
            var rightParts = right.Split('.');
            for (var i = 0; i < leftParts.Length && i < rightParts.Length; i++)
            {
                // TrimStart removes every leading uppercase R, and the numeric path is taken only
                // if both parts parse. "R10.2" against "R9.5" compares 10 with 9 and returns
                // positive at the first part. A part such as "2a" falls back to text comparison of
                // the untrimmed parts.
                int l, r;
                // The release tag R before the major number is left out ("R10" is 10).
                var result = int.TryParse(leftParts[i].TrimStart('R'), out l) && int.TryParse(rightParts[i].TrimStart('R'), out r)
                    ? l.CompareTo(r)
                    : string.Compare(leftParts[i], rightParts[i], StringComparison.CurrentCultureIgnoreCase);
                if (result != 0)
                    return result;
            }
            return leftParts.Length.CompareTo(rightParts.Length);
        }

    }
}
