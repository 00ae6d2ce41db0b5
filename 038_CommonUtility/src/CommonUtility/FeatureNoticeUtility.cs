/*
 * Reads, checks and merges SMA licence notices. A single notice is JSON such as {"SMA":"3"},
 * carried as Base64 of UTF-8 text; a collection is an object whose SMAs array holds such notices.
 * UpdateFeatureNotice validates an incoming notice and merges it into a collection.
 * GetLatestNoticeValue returns the highest valid SMA from either form, and ValidateSMANotice is
 * the check both rely on.
 */
using System;
using System.Data;
using System.Text;
using System.Net.Security;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Pritatro.Common.LegacyCustomException;

namespace CommonUtility
{
    public static class FeatureNoticeUtility
    {
        private const string SmaJsonTokenTable = "SMAs";
        private const string SmaJsonToken = "SMA";
        private const string GlobalDmr3SmaFeature = "GLOBAL_DMR3_SMA";

        /// <summary>
        /// This function will update the notice with SMA value. 
        /// </summary>
        public static string UpdateFeatureNotice(string featureName, string featureNotice, string notice = "")
        {
            // A null feature name passes the notice back without decoding it.
            if (featureName == null)
            {
                return notice;
            }

            if (featureName == GlobalDmr3SmaFeature)
            {
                // Only the SMA feature decodes the notice, so invalid Base64 throws
                // FormatException here instead of counting as an invalid notice.
                var temp = Convert.FromBase64String(notice);
                string decodedNotice = System.Text.Encoding.UTF8.GetString(temp);

                if (ValidateSMANotice(decodedNotice))
                {
                    return UpdateFeatureNoticeInternal(featureNotice, decodedNotice); 
                }
                else
                {
                    // An SMA notice that fails validation yields an empty string instead of a
                    // collection.
                    return string.Empty;
                }
            }
            
            return notice;
        }
        
        /// <summary>
        /// This function will return the value in Base64 string
        /// </summary>
        public static bool GetLatestNoticeValueFromBase64Str(string base64LicenceNotice, out byte returnVal)
        {
            var temp = Convert.FromBase64String(base64LicenceNotice);
            return GetLatestNoticeValue(System.Text.Encoding.UTF8.GetString(temp), out returnVal);
        }

        /// <summary>
        /// This function will return Highest SMA value from Jason Notice string.
        /// </summary>
        public static bool GetLatestNoticeValue(string licenceNotice, out byte returnVal)
        {
            bool isNoticeAvailable =false;
            returnVal = 0;
            JObject ljson = JObject.Parse(licenceNotice);
            string smaValue = (string)ljson.SelectToken(SmaJsonToken);
            // For a single notice, the top-level SMA is used only when the whole text validates,
            // which also keeps byte.Parse within 1 to 255.
            if (smaValue != null)
            {
                if (ValidateSMANotice(licenceNotice))
                {
                    returnVal = byte.Parse(smaValue);
                    isNoticeAvailable = true;
                }              
            }
            else if (ljson.SelectToken(SmaJsonTokenTable) != null)
            {
                JArray featureNoticeArray = (JArray)ljson.SelectToken(SmaJsonTokenTable);
                // The array is sized to all items, so slots for invalid items stay 0. Valid values
                // are at least 1, so after the ascending sort the last slot holds the maximum.
                // Example: items 2, 5 and one invalid give [2,5,0], sorted [0,2,5], result 5.
                byte[] smaCollection = new byte[featureNoticeArray.Count];
                byte smaFound =0;
                foreach (JToken itemToken in featureNoticeArray)
                {
                    // Each item's indented ToString text still matches, because the pattern allows
                    // whitespace.
                    if (ValidateSMANotice(itemToken.ToString()))
                    {
                        smaCollection[smaFound] = byte.Parse(itemToken.SelectToken(SmaJsonToken)
                            .ToString());
                        smaFound++;
                        isNoticeAvailable = true;
                    }
                }

                Array.Sort(smaCollection);
                if (isNoticeAvailable)
                {
                    returnVal = smaCollection[smaCollection.Length - 1];
                }
            }
            // False when there is neither an SMA nor an SMAs token, or when no notice validates;
            // returnVal is then 0.
            return isNoticeAvailable;
        }

        /// <summary>
        /// This function will Validate SMA Notice format
        /// eg: {"SMA":"1"}
        /// </summary>
        public static bool ValidateSMANotice(string notice)
        {
            // The pattern is anchored only at the start. The text must open with an object whose
            // only member is SMA, with single or double quotes around the key and optional quotes
            // around a one- to three-digit value.
            const string smaRegExp = "^\\{\\s*(\"|')SMA(\"|')\\s*:\\s*(\"|')?(?<value>\\d{1,3})(\"|')?\\s*\\}";
            Regex regSMA = new Regex(smaRegExp);
            bool returnResult = false;
            try
            {
                if(string.IsNullOrEmpty(notice))
                {
                    throw new ArgumentNullException("notice");
                }

                if (!regSMA.IsMatch(notice))
                {
                    throw new ArgumentException(@"Invalid format", "notice");
                }

                /* 
                 * If license notice has more than match them throw error. As licence notice should 
                 * have atmost one match.
                 */
                MatchCollection matchResult = regSMA.Matches(notice);
                if (matchResult.Count > 1)
                {
                    throw new LegacyCommonException(
                        CommonErrorCode.MalformedLicense);
                }
                else
                {
                    uint checkresult = uint.Parse(matchResult[0].Groups["value"].Value);
                    // The value must fit a byte and not be zero, so {'SMA':'300'} and {"SMA":"0"}
                    // both fail.
                    if (checkresult < 1 || checkresult > byte.MaxValue)
                    {
                        throw new LegacyCommonException(
                            CommonErrorCode.MalformedLicense);
                    }
                }

                returnResult = true;
            }
            catch (Exception)
            {
                // Every failure, from empty text to a bad format or value, becomes false, so
                // callers never see these exceptions.
                returnResult = false;
            }

            return returnResult;
        }

        /// <summary>
        /// This function will update the notice to a Feature Notice collection.
        /// </summary>
        private static string UpdateFeatureNoticeInternal(string featureNotice, string decodedString)
        {
            string updatedFeatureNotice = string.Empty;
            // With no existing collection, a new SMAs array holding only the decoded notice is
            // built.
            if (string.IsNullOrEmpty(featureNotice))
            {
                JObject featureNoticeArrayJason = new JObject();
                featureNoticeArrayJason.Add(SmaJsonTokenTable, new JArray());
                JArray featureNoticeArray = (JArray)featureNoticeArrayJason[SmaJsonTokenTable];

                JObject itemJason = JObject.Parse(decodedString);
                featureNoticeArray.Add(itemJason);
                updatedFeatureNotice = featureNoticeArrayJason.ToString();
            }
            else
            {                
                var temp = Convert.FromBase64String(featureNotice);
                string notice = System.Text.Encoding.UTF8.GetString(temp);

                JObject addItemJson = JObject.Parse(notice);
                JArray featureInfoObj = (JArray)addItemJson[SmaJsonTokenTable];

                // An existing notice without an SMAs array is treated as a single notice and
                // wrapped in a new collection, so the new notice can be appended beside it.
                if (featureInfoObj == null)
                {
                    JObject featureFeatureNoti = new JObject();
                    featureFeatureNoti.Add(SmaJsonTokenTable, new JArray());
                    JArray featureFeatureInfoObj = (JArray)featureFeatureNoti[SmaJsonTokenTable];

                    JObject itemJason = JObject.Parse(notice);
                    featureFeatureInfoObj.Add(itemJason);
                    addItemJson = featureFeatureNoti;
                    featureInfoObj = (JArray)addItemJson[SmaJsonTokenTable];
                }

                JObject jsonToken = JObject.Parse(decodedString);
                bool exist = false;

                // Duplicates are found by comparing SMA values as strings, so "01" and "1" count
                // as different.
                foreach (JToken itemToken in featureInfoObj)
                {
                    if(((string)itemToken.SelectToken(SmaJsonToken)) == ((string) jsonToken[SmaJsonToken]))
                    {
                        exist = true;
                    }

                }

                // Example: merging {"SMA":"2"} into [{"SMA":"1"}] gives both items, while merging
                // {"SMA":"1"} leaves the collection as it was.
                if (exist)
                {
                    updatedFeatureNotice = addItemJson.ToString();
                }
                else
                {
                    featureInfoObj.Add(jsonToken);
                    updatedFeatureNotice = (addItemJson).ToString();
                }
            }

            // Both branches return Base64 of the indented JSON, the same encoding the incoming
            // collection is read with.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(updatedFeatureNotice));
        }
    }
}
