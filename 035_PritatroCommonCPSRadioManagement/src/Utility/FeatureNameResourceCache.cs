/*
 * Caches localized display strings for ASTRO option ids, PCR CFS feature codes and option
 * statuses, all read once from resource helpers when the class is first used. Lookups by code or
 * resource id return an empty string for unknown keys instead of throwing. PCR display names can
 * be extended with an SMA date decoded from a base64 license notice. License names are looked up
 * after a region prefix is stripped from the resource id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    public static class FeatureNameResourceCache
    {
        /// <summary>
        /// Maps an ASTRO option id (as int) to its resource text; it is filled in the static
        /// constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<int, string> _ASTROfeatureNames = new Dictionary<int, string>();
        private static readonly Dictionary<int, string> _PCRfeatureNames = new Dictionary<int, string>();
        /// <summary>
        /// Maps a resource id (the enum member name) to its text for both ASTRO and PCR features.
        /// Dictionary.Add throws on a repeated key, so a member name shared by the two enums makes
        /// class initialization fail.
        /// </summary>
        private static readonly Dictionary<string, string> _AllPAC_AllFeatures = new Dictionary<string, string>();
        private static readonly Dictionary<OptionStatusEnum, string> _FeatureStatusDisStrs = new Dictionary<OptionStatusEnum, string>();
        private const string DateFormat = "MM/dd/yyyy";

        /// <summary>
        /// Runs once before first use; the dictionaries are written only here, so later reads see a
        /// fully built cache.
        /// </summary>
        static FeatureNameResourceCache()
        {
            InitAstroFeatureNames();
            InitPcrFeatureNames();
            InitFeatureStatusStrings();
        }

        private static void InitAstroFeatureNames()
        {
            foreach (object enumString in Enum.GetValues(typeof(ASTRO_OptionIDs)))
            {
                ASTRO_OptionIDs enumValue = (ASTRO_OptionIDs)enumString;
                string resourceID = enumValue.ToString();
                string featureName = ASTROResourceHelper.Instance().GetRFResourceValueByResourceID(resourceID);

                // The same text is stored twice: under the numeric id here and under the member
                // name in the combined map.
                _ASTROfeatureNames.Add((int)enumString, featureName);
                _AllPAC_AllFeatures.Add(resourceID, featureName);
            }
        }

        private static void InitPcrFeatureNames()
        {
            foreach (object enumString in Enum.GetValues(typeof(PCR_CFSFeatureCode)))
            {
                PCR_CFSFeatureCode enumValue = (PCR_CFSFeatureCode)enumString;
                string resourceID = enumValue.ToString();
                // Every code in the FID_SMARadio1 to FID_SMARadio80 range shares the text of
                // FID_SMARadioGeneral; all other codes use the resource named after themselves.
                string featureName = IsSpecificSMARadioFeature((int)enumValue)
                    ? PCRResourceHelper.Instance().GetRFResourceValueByResourceID(PCR_CFSFeatureCode.FID_SMARadioGeneral.ToString())
                    : PCRResourceHelper.Instance().GetRFResourceValueByResourceID(resourceID);

                _PCRfeatureNames.Add((int)enumString, featureName);
                _AllPAC_AllFeatures.Add(resourceID, featureName);
            }
        }

        private static void InitFeatureStatusStrings()
        {
            foreach (OptionStatusEnum enumString in Enum.GetValues(typeof(OptionStatusEnum)))
            {
                string resourceID = enumString.ToString();
                string featureName = RFResourceHelper.Instance().GetRFResourceValueByResourceID(resourceID);

                _FeatureStatusDisStrs.Add(enumString, featureName);
            }
        }

        public static string GetAstroFeatureName(int featureID)
        {
            // An unknown id yields string.Empty, as do the other lookups below.
            if (_ASTROfeatureNames.Keys.Contains(featureID))
            {
                return _ASTROfeatureNames[featureID];
            }

            return string.Empty;
        }

        public static string GetFeatureNameByFeatureName(string featureResourceID)
        {
            if (_AllPAC_AllFeatures.Keys.Contains(featureResourceID))
            {
                return _AllPAC_AllFeatures[featureResourceID];
            }

            return string.Empty;
        }

        public static string GetFeatureStatusDisplayString(Pritatro.CommonCPS.Server.CommonDBConstants.OptionStatusEnum featureStatus)
        {
            if (_FeatureStatusDisStrs.Keys.Contains(featureStatus))
            {
                return _FeatureStatusDisStrs[featureStatus];
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes the cached name (empty for an unknown code) and lets ConvertNameToDisplayName
        /// decide whether to append an SMA date.
        /// </summary>
        public static string GetPcrFeatureDisplayName(int featureCode, string licenceNotice = null, byte? wDate = null)
        {
            string featureName = GetPcrFeatureName(featureCode);
            return ConvertNameToDisplayName(featureCode, licenceNotice, featureName, wDate);
        }

        public static string GetPcrLicenseDisplayName(int featureCode, string resourceID = "", string licenceNotice = null)
        {
            // Unlike GetPcrFeatureDisplayName, this reads the resource directly using resourceID
            // with its region tag removed. No wDate is passed, so an SMA feature with a readable
            // notice always gets its date appended.
            string featureName = PCRResourceHelper.Instance().GetRFResourceValueByResourceID(GetNonRegionFeatureID(resourceID));
            return ConvertNameToDisplayName(featureCode, licenceNotice, featureName);
        }

        private static string GetPcrFeatureName(int featureID)
        {
            if (_PCRfeatureNames.Keys.Contains(featureID))
            {
                return _PCRfeatureNames[featureID];
            }

            return string.Empty;
        }

        private static string ConvertNameToDisplayName(int featureCode, string licenceNotice, string displayedName, byte? wDate = null)
        {
            try
            {
                //check if it's SMA license and license notice is not empty
                if (IsSMAFeature(featureCode) && !string.IsNullOrWhiteSpace(licenceNotice))
                {
                    // A notice that is not valid base64 throws here, and the catch below returns
                    // the name unchanged.
                    byte[] convertedData = Convert.FromBase64String(licenceNotice);
                    //convert license notice use converter
                    byte maxNumOfSMA;
                    // The decoded bytes are read as UTF-8 text; a date string is built only when a
                    // latest value is found.
                    if (FeatureNoticeUtility.GetLatestNoticeValue(System.Text.Encoding.UTF8.GetString(convertedData), out maxNumOfSMA))
                    {
                        string strDate = new SMAConverter().ConvertNumberToDateTimeString(maxNumOfSMA, DateFormat, null);
                        bool isOnlyExpirationDate = false;
                        // Without wDate, every SMA feature gets the date. With wDate, only cap-max
                        // features get it, or specific radio features whose value is at least
                        // wDate. Example: with wDate 5, a specific radio feature with value 7 gets
                        // the date, one with value 3 does not, and FID_SMARadioGeneral never does.
                        if (!wDate.HasValue)
                        {
                            isOnlyExpirationDate = true;
                        }

                        if ((IsSpecificSMARadioFeature(featureCode) && maxNumOfSMA >= wDate)
                                || IsSMACapMaxFeature(featureCode) || isOnlyExpirationDate)
                        {
                            //get SMA displayed name
                            displayedName = displayedName + " " + strDate;
                        }
                    }
                }

                return displayedName;
            }
            catch (Exception)
            {
                // The name is reassigned only as the last step, so any failure leaves it without a
                // date.
                return displayedName;
            }

        }

        private static bool IsSpecificSMARadioFeature(int featureCode)
        {
            // This is an inclusive numeric range check, so any code between the two members
            // counts, whether or not it is named in the enum.
            return featureCode >= (int)PCR_CFSFeatureCode.FID_SMARadio1 &&
                featureCode <= (int)PCR_CFSFeatureCode.FID_SMARadio80;
        }

        private static bool IsGeneralSMARadioFeature(int featureCode)
        {
            return featureCode == (int)PCR_CFSFeatureCode.FID_SMARadioGeneral;
        }

        private static bool IsSMACapMaxFeature(int featureCode)
        {
            return featureCode == (int)PCR_CFSFeatureCode.FID_SMACapMax;
        }

        private static bool IsSMAFeature(int featureCode)
        {
            return IsSpecificSMARadioFeature(featureCode) ||
                IsGeneralSMARadioFeature(featureCode) ||
                IsSMACapMaxFeature(featureCode);
        }

        /// <summary>
        /// Strips a leading region tag, so "NA_X" becomes "X". Empty or whitespace input returns an
        /// empty string, and input with no known tag is returned unchanged.
        /// </summary>
        private static string GetNonRegionFeatureID(string featureIDWithRegion)
        {
            string region = string.Empty;
            string featureIDWithoutRegion = string.Empty;
            if (string.IsNullOrWhiteSpace(featureIDWithRegion))
            {
                return featureIDWithoutRegion;
            }

            // Each tag is cut to its first two characters before matching, so "EMEA" is tested and
            // removed as "EM_".
            if (featureIDWithRegion.StartsWith("NA".Substring(0, 2) + "_", StringComparison.Ordinal))
            {
                region = "NA".Substring(0, 2);
            }
            else if (featureIDWithRegion.StartsWith("AS".Substring(0, 2) + "_", StringComparison.Ordinal))
            {
                region = "AS".Substring(0, 2);
            }
            else if (featureIDWithRegion.StartsWith("EMEA".Substring(0, 2) + "_", StringComparison.Ordinal))
            {
                region = "EMEA".Substring(0, 2);
            }
            else if (featureIDWithRegion.StartsWith("LA".Substring(0, 2) + "_", StringComparison.Ordinal))
            {
                region = "LA".Substring(0, 2);
            }
            else if (featureIDWithRegion.StartsWith("GLOBAL_SMA_", StringComparison.Ordinal))
            {
                //remove Global_
                featureIDWithRegion = featureIDWithRegion.Replace("GLOBAL_", string.Empty);
                //remove FID_SMAXX
                if (featureIDWithRegion.Length >= 11)
                {
                    // Example: "GLOBAL_SMA_" followed by eight characters and a tail becomes
                    // "SMA_" plus the tail. Region stays empty in this branch, so that string is
                    // the result.
                    featureIDWithRegion = featureIDWithRegion.Remove(4, 8);
                }
            }
            else if (featureIDWithRegion.StartsWith("GLOBAL_", StringComparison.Ordinal))
            {
                // This branch is checked after the GLOBAL_SMA_ case so that case is not caught
                // here; region becomes "GLOBAL".
                region = "GLOBAL_".TrimEnd(new[] { '_' });
            }

            if (string.IsNullOrEmpty(region))
            {
                featureIDWithoutRegion = featureIDWithRegion;
            }
            else
            {
                // Replace removes every occurrence of the tag, not only the leading one.
                featureIDWithoutRegion = featureIDWithRegion.Replace(region + "_", string.Empty);
            }

            return featureIDWithoutRegion;
        }
    }
}
