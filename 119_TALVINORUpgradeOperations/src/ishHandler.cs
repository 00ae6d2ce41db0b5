/*
 * Decides which radio data fields and blocks get special handling during an upgrade, sorts a model
 * number into a display category, and picks the table that maps partition names to update file
 * types. Field and block checks are pure tests on names: regular expressions for fields and one
 * exact string for the security block. Model numbers are checked against an ordered list of prefix
 * patterns, and the first match wins. The factory chooses a partition map from the product family
 * and upgrade mode, then returns that map's freshly built dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BL.Utility;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.Pba;
using System.Net.Sockets;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using UpdateFileType = Pritatro.Common.Communication.Pba.RadioImage.UpdateFileType;
namespace TALVINOR.Upgrade.Operations
{
    public static class IshHandlerUtility
    {
        public static bool IsFieldShallBePreserved(string fieldName)
        {
            // The pattern list and each Regex are rebuilt on every call. The method returns true
            // on the first pattern that matches, so the order of the patterns does not change the
            // result.
            List<string> patterns = new List<string>();
            patterns.Add("^Serial Number (10|[1-9])$");
            patterns.Add("^MAC Address ([0-6])$");
            // Unlike the plain serial number pattern, this one needs two digits. "Serial Number
            // Character 01" and "Serial Number Character 10" match, but "Serial Number Character
            // 1" does not.
            patterns.Add("^Serial Number Character (10|0[1-9])$");
            patterns.Add("^Cypher Unit Serial Number Character (10|[1-9])$");
            foreach (string pattern in patterns)
            {
                var regex = new Regex(pattern);
                if (regex.IsMatch(fieldName))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsSecurityDataBlock(string blockName)
        {
            // String.Equals here is ordinal and case-sensitive, so only this exact text counts as
            // the security block. A null blockName throws NullReferenceException.
            return blockName.Equals("Radio Security Information Composite Data Block");
        }

    }

    

    public static class ModelDisplayType
    {
        /// <summary>
        /// Entries are tested in list order and only the first match counts, so moving an entry can
        /// change the result. Each pattern is anchored only at the start, so any characters after
        /// the matched prefix are ignored.
        /// </summary>
        private readonly static List<KeyValuePair<string, Regex>> modelDisplayRegexMatches = new List<KeyValuePair<string, Regex>>
            {
                new KeyValuePair<string, Regex>("Plain", new Regex(@"^H81")),
                new KeyValuePair<string, Regex>("Plain", new Regex(@"^[H][0-9]{2}[A-Z]{2}[CT]")),
                new KeyValuePair<string, Regex>("Numeric", new Regex(@"^[M][0-9]{2}[A-Z]{2}[C]")),
                new KeyValuePair<string, Regex>("Grayscale", new Regex(@"^[HM][0-9]{2}[A-Z]{2}[DFH]")),
                new KeyValuePair<string, Regex>("Color", new Regex(@"^[HM][0-9]{2}[A-Z]{2}[NQR]")),
                new KeyValuePair<string, Regex>("Plain", new Regex(@"^[H][0-9]{2}[A-Z]{2}[J]")),
                new KeyValuePair<string, Regex>("Color", new Regex(@"^[H][0-9]{2}[A-Z]{2}[K]")),
                new KeyValuePair<string, Regex>("Plain", new Regex(@"^[H][0-9]{2}[A-Z]{2}[L]")),
                new KeyValuePair<string, Regex>("Color", new Regex(@"^[H][0-9]{2}[A-Z]{2}[M]")),
                new KeyValuePair<string, Regex>("Plain", new Regex(@"^[H][0-9]{2}[A-Z]{2}[PDS]")),
                new KeyValuePair<string, Regex>("Color", new Regex(@"^[H][0-9]{2}[A-Z]{2}[U]"))
            };


        public static string GetDisplayType(string modelNumber)
        {
            foreach (var keyValuePair in modelDisplayRegexMatches)
            {
                // For "H12ABD", the H81 entry and the [CT] entry fail, and the M-only entry fails.
                // The Grayscale entry matches D, so the result is "Grayscale" and the later Plain
                // entry listing D is never reached for that model.
                if (keyValuePair.Value.IsMatch(modelNumber))
                {
                    return keyValuePair.Key;
                }
            }

            // When no prefix matches, the result is null rather than a default category, so
            // callers must handle null.
            return null;
        }
    }

    internal class GeneralPartitionMap : IPartitionMappingHandler
    {
        /// <summary>
        /// The method to provide the partition mapping when the family is not Paradise or ParadiseLight
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, UpdateFileType> GetPartitionFileTypeMapping()
        {
            // A new dictionary is built on each call, so a caller can change the result without
            // affecting later calls. Both default keys map to CPS default file types.
            return new Dictionary<string, UpdateFileType>
            {
                        {"APP", UpdateFileType.APP_MAIN},
                        {"SECURITY", UpdateFileType.CODEPLUG_SECURITY},
                        {"TUNING", UpdateFileType.CODEPLUG_CODEPLUG},
                        {"UCL", UpdateFileType.CODEPLUG_UCL},
                        {"CFS", UpdateFileType.APP_2_SECONDARY},
                        {IshUpgradeUtility.UpgradeConstants.APP_DEFAULT, UpdateFileType.CPS_DEFAULT},
                        {IshUpgradeUtility.UpgradeConstants.CFS_DEFAULT, UpdateFileType.CPS_DEFAULT_SEC}
            };
        }
    }

    internal class ParadiseAndParadiseLightPartitionMap : IPartitionMappingHandler
    {
        /// <summary>
        /// The method to provide the partition mapping when the family is Paradise or ParadiseLight
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, UpdateFileType> GetPartitionFileTypeMapping()
        {
            return new Dictionary<string, UpdateFileType>
            {
                        {"FTL_APP_SEC_CFS", UpdateFileType.CPS_FW_APP_SEC_CFS},
                        {"FTL_TUNING", UpdateFileType.CPS_FW_TUNING}
            };
        }
    }

    internal class ParadisePrimePartitionMap : IPartitionMappingHandler
    {
        /// <summary>
        /// The method to provide the partition mapping when the family is Paradise Prime
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, UpdateFileType> GetPartitionFileTypeMapping()
        {
            return new Dictionary<string, UpdateFileType>
            {
                        {"APP", UpdateFileType.APP_MAIN},
                        {"SECURITY", UpdateFileType.CODEPLUG_SECURITY},
                        {"CFS", UpdateFileType.APP_2_SECONDARY}
            };
        }
    }

    /// <summary>
    /// Partition mapping object factory
    /// </summary>
    internal class PartitionMappingFactory
    {
        /// <summary>
        /// Generates partition mapping object by radio family
        /// </summary>
        /// <param name="family">device family</param>
        /// <param name="upgradeMode">upgrage mode</param>
        /// <returns></returns>
        internal Dictionary<string, UpdateFileType> Build(ProductFamily family, UpgradeMode upgradeMode)
        {
            // Only two mode and family pairings get a special map. Every other combination,
            // including Paradise Prime in depot boot mode, gets the general map.
            IPartitionMappingHandler mapping;

            // for Depot upgrade, if family is Paradise or PD Light, generate paradise partition mapping
            if (upgradeMode == UpgradeMode.Depot_BootMode && (family == ProductFamily.PRODUCT_PARADISE || family == ProductFamily.PRODUCT_PARADISE_LIGHT))
            {
                // This map has only the two FTL partition keys, so keys such as "APP" find no
                // entry in it.
                mapping = new ParadiseAndParadiseLightPartitionMap();
            }
            // for CpsUpgrade, if family is Paradise Prime, generate Prime partition mapping
            else if (upgradeMode == UpgradeMode.CPS_NormalMode && family == ProductFamily.PRODUCT_PARADISE_PRIME)
            {
                // The Prime map is a subset of the general map, without tuning, UCL or the default
                // entries.
                mapping = new ParadisePrimePartitionMap();
            }
            // generate general partition mapping object for other cases
            else
            {
                mapping = new GeneralPartitionMap();
            }
            // The map object is used only to produce the dictionary; the caller receives the
            // dictionary, not the handler.
            return mapping.GetPartitionFileTypeMapping();
        }
    }
}
