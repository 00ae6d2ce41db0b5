/*
 * Maps column headers of a radio CSV import to the field names used for PCR radios, and reports
 * which headers are known and which are required. All three public methods branch on the PAC
 * identifier, and only the PCR value gets data. The list of known headers and the header-to-field
 * lookup both read the one static dictionary, so adding a header there makes it both listed and
 * convertible. The required list is built separately in code, not from the dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// This class is used for converting the CSVHeader to the corresponding PCR Field
    /// </summary>
    public static class CsvHeaderConverter
    {
        #region Public Methods

        /// <summary>
        /// Gets all CSVHeader List depending on the PAC
        /// </summary>
        /// <param name="pac"></param>
        /// <returns></returns>
        public static IList<string> GetAllCSVHeaderList(PacIdentifier pac)
        {
            // Only PCR has a header map. ToList builds a new list from the dictionary keys, so
            // callers can change the list without touching the map.
            if (pac == PacIdentifier.PCR)
            {
                return PCRRadioCSVHeaderToFieldMap.Keys.ToList();
            }
            // Any other PAC gets null here, unlike GetRequiredCSVHeaderList, which returns an
            // empty list, so callers must handle the two methods differently.
            return null;
        }

        /// <summary>
        /// Gets required CSVHeader List depending on the PAC
        /// </summary>
        /// <param name="pac"></param>
        /// <returns></returns>
        public static IList<string> GetRequiredCSVHeaderList(PacIdentifier pac)
        {
            // The list is created up front so that a PAC with no required headers yields an empty
            // list rather than null.
            List<string> headerList = new List<string>();
            if (pac == PacIdentifier.PCR)
            {
                // This name is also a key in the header map, so the required header can be
                // converted to a field.
                headerList.Add("SerialNumber");
            }

            return headerList;
        }

        /// <summary>
        /// Converts the CSVHeader to the corresponding PCR Field
        /// Return null if there is no CSV Header found for the PAC
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        public static string ConvertHeaderToField(string header, PacIdentifier pac)
        {
            if (pac == PacIdentifier.PCR)
            {
                // The lookup uses the default string comparer, so it is case sensitive: "Password"
                // converts to "CodeplugPassword", while "password" returns null. A null header
                // makes ContainsKey throw ArgumentNullException.
                if (PCRRadioCSVHeaderToFieldMap.ContainsKey(header))
                    return PCRRadioCSVHeaderToFieldMap[header];
                // An unknown header for PCR gives null, the same result as an unsupported PAC, so
                // a null result does not tell the two cases apart.
                return null;
            }
            return null;
        }

        #endregion
        #region Private Dictionaries

        /// <summary>
        /// Each key is the CSV header text and each value is the field name. Most pairs are
        /// identical; "Password" is the only entry renamed, to "CodeplugPassword". A duplicate key
        /// in this initializer would throw when the class is first used.
        /// </summary>
        private static readonly Dictionary<string, string> PCRRadioCSVHeaderToFieldMap = new Dictionary<string, string>
                                                                                             {
                                                                                                 { "SerialNumber", "SerialNumber" },
                                                                                                 { "RadioAlias", "RadioAlias" },
                                                                                                 { "GroupName", "GroupName" },
                                                                                                 { "Comments", "Comments" },
                                                                                                 { "RadioId", "RadioId" },
                                                                                                 { "CAI", "CAI" },
                                                                                                 { "FiveToneId", "FiveToneId" },
                                                                                                 { "SubscriberIP", "SubscriberIP" },
                                                                                                 { "Password", "CodeplugPassword" },
                                                                                                 { "NewCodeplugPassword", "NewCodeplugPassword" },
                                                                                                 { "PasswordPerDevice", "PasswordPerDevice" },
                                                                                                 { "PasswordPolicy", "PasswordPolicy" },
                                                                                                 { "WAVEUSERID", "WAVEUSERID" },
                                                                                                 { "WAVEUSERPASSWORD", "WAVEUSERPASSWORD" },
                                                                                                 { "WAVEACTIVATIONCODE", "WAVEACTIVATIONCODE" },
                                                                                                 { "CallerAlias", "CallerAlias" },
                                                                                                 {"RadioPrimaryMDCID","RadioPrimaryMDCID" }
                                                                                             };
        #endregion
    }
}
