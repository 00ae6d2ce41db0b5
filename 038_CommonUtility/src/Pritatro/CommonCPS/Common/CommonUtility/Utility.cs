using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// This class provides extended methods for datasets, list
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// This method will determine if the radio is of a mobile deivce type
        /// </summary>
        /// <param name="modelNumber">the model number of the radio</param>
        /// <returns>true/false</returns>
        public static bool IsMobileType(string modelNumber)
        {
            // Only an uppercase "H" prefix counts as portable. An empty model number counts as
            // mobile, and a null one throws.
            return !modelNumber.StartsWith("H", StringComparison.Ordinal);
        }

        /// <summary>
        /// To determine is the radio matches the language pack and model
        /// </summary>
        /// <param name="firmwareVersion">firmware version</param>
        /// <param name="modelNumber">model number</param>
        /// <param name="lpId">le pack</param>
        /// <returns>if it is compatiable</returns>
        public static bool IsCompatibleLanguageForRadio(string firmwareVersion, string modelNumber, string lpId)
        {
            // The x.y.z pattern may appear anywhere in the string. It is checked before lpId, so a
            // firmware string without it returns false even when lpId is null. A null
            // firmwareVersion makes Match throw.
            Regex regex = new Regex(@"(\d+\.\d+\.\d+)");
            if (!regex.Match(firmwareVersion).Success)
            {
                return false;
            }

            if (lpId == null)
            {
                throw new ArgumentNullException("lpId");
            }

            string stat = string.Empty;
            // A model number starting with "H" is passed as portable.
            return IsFirmwareLPCompatible(firmwareVersion, ref stat, lpId, !IsMobileType(modelNumber));
        }

        private const string LP_French = @"fr-ca";
        private const string LP_Spanish = @"es-es";
        private const string LP_Portuguese = @"pt-pt";
        private const string LP_Hebrew = @"he-il";
        private const string LP_Russian = @"ru-ru";
        private const string LP_ChineseTraditional = @"zh-tw";

        /// <summary>
        /// IsFirmwareLPCompatible is a method used to determine compatibility between firmware and language pack.
        /// </summary>
        /// <param name="hostVersion">firmware version</param>
        /// <param name="stat">No use</param>
        /// <param name="languageName">language</param>
        /// <param name="IsPortable">is portable</param>
        /// <returns>true/false</returns>
        public static bool IsFirmwareLPCompatible(string hostVersion, ref string stat, string languageName, bool IsPortable)
        {
            short majorVersion = 0;
            try
            {
                // The two characters after the one-letter prefix are read as a decimal major
                // version, so "R08.01.00" gives 8. A string shorter than three characters, or with
                // non-digits there, returns false.
                majorVersion = Convert.ToInt16(hostVersion.Substring(1, 2), 10);
            }
            catch
            {
                return false;
            }

            // R firmware from major 8 up returns true for every language pack. Older firmware
            // returns true unless a branch below rejects the pack.
            bool flag = hostVersion.StartsWith("R", StringComparison.Ordinal) && majorVersion >= 8;
            if (flag)
            {
                return true;
            }

            // D and B firmware sit one major version behind R in every branch, so R05 and D04
            // share a branch.
            if ((hostVersion.StartsWith("R", StringComparison.Ordinal) && majorVersion < 5) ||
                ((hostVersion.StartsWith("D", StringComparison.Ordinal) || hostVersion.StartsWith("B", StringComparison.Ordinal)) && majorVersion < 4))
            {
                if (!string.IsNullOrEmpty(languageName))
                {
                    switch (languageName)
                    {
                        case LP_French:
                            return false;
                        case LP_Spanish:
                            return false;
                        case LP_Portuguese:
                            {
                                if (!IsPortable)
                                {
                                    return false;
                                }

                                break;
                            }
                    }
                }
            }
            else if ((hostVersion.StartsWith("R", StringComparison.Ordinal) && majorVersion == 5) ||
                     ((hostVersion.StartsWith("D", StringComparison.Ordinal) || hostVersion.StartsWith("B", StringComparison.Ordinal)) && majorVersion == 4))
            {
                if (string.IsNullOrEmpty(languageName) || languageName == LP_French || languageName == LP_Spanish || languageName == LP_Portuguese || languageName == LP_Hebrew)
                {
                    if (!IsPortable && languageName == LP_Hebrew)
                    {
                        return false;
                    }
                }
            }
            else if ((hostVersion.StartsWith("R", StringComparison.Ordinal) && majorVersion == 6) ||
                     ((hostVersion.StartsWith("D", StringComparison.Ordinal) || hostVersion.StartsWith("B", StringComparison.Ordinal)) && majorVersion == 5))
            {
                if ((string.IsNullOrEmpty(languageName) || languageName == LP_French
                     || languageName == LP_Spanish || languageName == LP_Portuguese ||
                     languageName == LP_Hebrew || languageName == LP_Russian) && (IsPortable || languageName != LP_Hebrew) && (!IsPortable && languageName == LP_Russian))
                {
                    return false;
                }
            }
            else if ((hostVersion.StartsWith("R", StringComparison.Ordinal) && majorVersion == 7) ||
                     ((hostVersion.StartsWith("D", StringComparison.Ordinal) || hostVersion.StartsWith("B", StringComparison.Ordinal)) && majorVersion == 6))
            {
                SupportSpeicallanguages(languageName, IsPortable);
            }

            return true;
        }

        /// <summary>
        /// This method checks RadioFamily specific languages
        /// </summary>
        /// <param name="languageName">language code</param>
        /// <param name="IsPortable">is portable</param>
        private static void SupportSpeicallanguages(string languageName, bool IsPortable)
        {
            if (string.IsNullOrEmpty(languageName) || languageName == LP_French || languageName == LP_Spanish
                || languageName == LP_Portuguese || languageName == LP_Hebrew || languageName == LP_Russian || languageName == LP_ChineseTraditional)
            {
                if (!IsPortable)
                {
                    return;
                }

                if (languageName == LP_ChineseTraditional)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// This method will return the latest version of the LP
        /// </summary>
        /// <param name="lps">list of LPs</param>
        /// <returns>One of the LPs in the list which is latest</returns>
        public static ASTROLanguagePack GetLatestLanguagePackVer(List<ASTROLanguagePack> lps)
        {
            // A null or empty list returns null.
            if (lps != null && lps.Any())
            {
                string latestVersion = lps[0].PackageVersion;
                ASTROLanguagePack outputLp = lps[0];
                for (int inc = 1; inc < lps.Count; inc++)
                {
                    // Dot-separated numeric parts compare as numbers, so "10.0" sorts above
                    // "9.0". On a tie the earlier pack is kept.
                    if (CompareVersionStrings(latestVersion, lps[inc].PackageVersion) < 0)
                    {
                        latestVersion = lps[inc].PackageVersion;
                        outputLp = lps[inc];
                    }
                }

                return outputLp;
            }

            return null;
        }

        private static int CompareVersionStrings(string left, string right)
        {
            if (left == null || right == null)
            {
                return string.Compare(left, right, StringComparison.Ordinal);
            }

            string[] leftParts = left.Split('.');
            string[] rightParts = right.Split('.');
            for (int i = 0; i < Math.Min(leftParts.Length, rightParts.Length); i++)
            {
                long leftNumber, rightNumber;
                int result = (long.TryParse(leftParts[i], out leftNumber) && long.TryParse(rightParts[i], out rightNumber))
                    ? leftNumber.CompareTo(rightNumber)
                    : string.Compare(leftParts[i], rightParts[i], StringComparison.Ordinal);
                if (result != 0)
                {
                    return result;
                }
            }

            return leftParts.Length.CompareTo(rightParts.Length);
        }

        /// <summary>
        /// This method will return a boolean result if the enumerable data has any element in it
        /// </summary>
        /// <typeparam name="T">BJECT</typeparam>
        /// <param name="data">Enumerable data i.e. list, array, etc.)</param>
        /// <returns>TRUE if the given Enumerable has any element in it, else FALSE</returns>
        public static bool IsAny<T>(this IEnumerable<T> data)
        {
            // A null sequence counts as empty instead of throwing.
            return data != null && data.Any<T>();
        }

        /// <summary>
        /// This method will return a node based on node name (Breadth-First Search algorithm)
        /// </summary>
        /// <param name="node">The root node</param>
        /// <param name="inputname">The name of the node that should find</param>
        /// <returns>The node that has the matchled name</returns>
        public static DBNode BFSNodeByNodeName(DBNode node, string inputname)
        {
            // The root itself is never compared, only its descendants. A null root throws.
            if (node.ChildNodesList != null && node.ChildNodesList.Any())
            {
                // check all the nodes in child node
                foreach (var dbNode in node.ChildNodesList)
                {
                    if (dbNode.Name != null && inputname == dbNode.Name)
                    {
                        // found it, return it
                        return dbNode;
                    }
                }

                // search in all the child nodes
                foreach (var dbNode in node.ChildNodesList)
                {
                    // Each node's direct children are checked before descending. The descent then
                    // finishes one child's subtree before the next, so a deep match under an
                    // earlier child is returned ahead of a shallower one under a later sibling.
                    var childNode = Utility.BFSNodeByNodeName(dbNode, inputname);

                    if (childNode != null)
                    {
                        // found it, return it in this layer
                        return childNode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Bug 103759
        /// This method used to check whether it is a InfraGistics bug
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Exception</param>
        /// <returns>true/false</returns>
        public static bool IsIGControlBug(object sender, Exception e)
        {
            // The whole inner-exception chain is searched for an ArgumentOutOfRangeException whose
            // Source is an Infragistics assembly or mscorlib.
            for (Exception exceptionToCheck = e; exceptionToCheck != null; exceptionToCheck = exceptionToCheck.InnerException)
            {
                if (exceptionToCheck is ArgumentOutOfRangeException)
                {
                    if (exceptionToCheck.Source != null)
                    {
                        if (exceptionToCheck.Source.StartsWith("Infragistics", StringComparison.OrdinalIgnoreCase) || exceptionToCheck.Source == "mscorlib")
                        {
                            return true;
                        }
                    }
                }
            }

            // Only the outermost exception is tested for TargetInvocationException and
            // COMException, not the inner ones.
            if (e is System.Reflection.TargetInvocationException)
            {
                return true;
            }

            System.Runtime.InteropServices.COMException comex = e as System.Runtime.InteropServices.COMException;

            if (comex != null && comex.ErrorCode == -2147221040)
            {
                return true;
            }

            return false;
        }
    }
}
