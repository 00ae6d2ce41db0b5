/*
 * Decides which of several connected devices corresponds to an archive by running named value
 * checks against each one. Each CheckItem fixes its pass or fail result when constructed, a
 * CheckList groups and scores the items for one device, and Filter holds the candidates. Callers
 * add every device and its checks before calling Filter.Verify, which sets MatchedDevice or turns
 * the failing check of the closest device into an exception.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    namespace DeviceFilter
    {
        public class CheckItem
        {
            /// <summary>
            /// Matches one word made of a capital letter followed by lowercase letters, digits or
            /// underscores; SetItemName uses it to split a compact name.
            /// </summary>
            private static readonly Regex _regWord = new Regex(@"(?<word>[A-Z][a-z_0-9]*)", RegexOptions.Singleline | RegexOptions.Compiled);

            public string ItemName { get; }

            public string ValueInDevice { get; }

            public string ValueInArchive { get; }

            public Cps2ErrorCodes ErrorCode { get; }

            public bool Matched { get; }

            private CheckType CheckType { get; }

            public CheckItem(string itemName, string valueInDevice, string valueInArchive, CheckType checkTypeVal, Cps2ErrorCodes errorCode)
            {
                ItemName = SetItemName(itemName);
                ValueInDevice = valueInDevice;
                ValueInArchive = valueInArchive;
                CheckType = checkTypeVal;
                ErrorCode = errorCode;

                var matched = string.Equals(valueInDevice, valueInArchive, StringComparison.Ordinal);
                // The comparison is ordinal, so it is case-sensitive and two nulls count as equal.
                // With Equals the item passes when the values are the same; with NotEquals it
                // passes only when they differ. Any other CheckType leaves Matched false.
                Matched = (CheckType == CheckType.Equals && matched) || (CheckType == CheckType.NotEquals && !matched);
            }
            
            /// <summary>
            /// Returns true with a null exception when the item passed. Otherwise it builds a
            /// Cps2Exception with this item's ErrorCode and a message naming both values, and
            /// returns false.
            /// </summary>
            public bool GetExceptionIfMismatch(out Exception exception)
            {
                exception = null;
                if (!Matched)
                {
                    var msg = string.Format(PredefinedName.DefaultCulture, "{0} conflict (Device: {1} - Archive: {2})", ItemName, ValueInDevice, ValueInArchive);
                    exception = new Cps2Exception(ErrorCode, msg);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Identity is the formatted ItemName alone, so CheckList's HashSet keeps only the
            /// first item added under a name and ignores later ones.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is CheckItem objItem)
                {
                    return string.Equals(ItemName, objItem.ItemName, StringComparison.Ordinal);
                }

                return false;
            }

            public override int GetHashCode()
            {
                if (!string.IsNullOrEmpty(ItemName))
                {
                    return ItemName.GetHashCode();
                }

                return 0;
            }

            /// <summary>
            /// Rebuilds the name as space-separated words. For "SerialNumber" the first match is
            /// "Serial", ending at 6. The rest, "Number", matches up to the end, giving "Serial
            /// Number". Text that starts no word is dropped, and a name with no capitalised word,
            /// such as "region", comes back as "REGION".
            /// </summary>
            private static string SetItemName(string itemName)
            {
                StringBuilder sb = new StringBuilder();
                var match = _regWord.Match(itemName);
                var processed = false;
                while ((match != null) && match.Success)
                {
                    processed = true;

                    sb.Append(match.Value + " ");
                    var index = match.Index + match.Length;
                    if (index < itemName.Length)
                    {
                        itemName = itemName.Substring(index);
                        match = _regWord.Match(itemName);
                    }
                    else
                    {
                        match = null;
                    }
                }

                return processed ? sb.ToString().Trim() : itemName.ToUpperInvariant();
            }
        }

        public class CheckList
        {
            private readonly HashSet<CheckItem> _elements = new HashSet<CheckItem>();

            public void Add(CheckItem item)
            {
                if (item == null)
                {
                    throw CpsCommonErrorWrapFactory.Create(Pritatro.Common.LegacyCustomException.CommonErrorCode.NullObject, $"{nameof(item)}");
                }

                _elements.Add(item);
            }

            /// <summary>
            /// Ranks partial matches so Filter can choose among devices when none passes fully. The
            /// k-th enumerated item of n has weight n - k: a pass adds the square of its weight and
            /// a fail subtracts the weight. Three items enumerated as pass, fail, pass score 9 - 2
            /// + 1 = 8.
            /// </summary>
            public int MatchedScore
            {
                get
                {
                    double score = 0;
                    var count = 0;
                    foreach (var element in _elements)
                    {
                        var weight = _elements.Count - count;
                        count = count + 1;
                        if (element.Matched)
                        {
                            score += Math.Pow(weight, 2);
                        }
                        else
                        {
                            score -= weight;
                        }
                    }

                    return (int)score;
                }
            }

            /// <summary>
            /// True for an empty list, because All over no elements is true.
            /// </summary>
            public bool AllMatched
            {
                get
                {
                    return _elements.All(e => e.Matched);
                }
            }

            /// <summary>
            /// Delegates to the first failing item. Returns true with a null exception when every
            /// item passed.
            /// </summary>
            public bool GetExceptionIfMismatch(out Exception exception)
            {
                exception = null;
                var firstMismatch = _elements.FirstOrDefault(e => !e.Matched);
                return firstMismatch == null || firstMismatch.GetExceptionIfMismatch(out exception);
            }
        }

        public class DeviceMatchInfo
        {
            public DeviceInfo Device { get; }

            public CheckList CheckItems { get; } = new CheckList();

            public DeviceMatchInfo(DeviceInfo device)
            {
                Device = device;
            }
        }

        public class Filter : IFilter
        {
            private readonly List<DeviceMatchInfo> _devices = new List<DeviceMatchInfo>();

            public DeviceInfo MatchedDevice { get; private set; }

            public void Add(DeviceMatchInfo deviceMatchInfo)
            {
                if (deviceMatchInfo != null)
                {
                    _devices.Add(deviceMatchInfo);
                }
            }

            /// <summary>
            /// Returns true and sets MatchedDevice to the first added device whose checks all pass.
            /// Otherwise it clears MatchedDevice and ranks devices by MatchedScore;
            /// OrderByDescending is stable, so a tie goes to the earlier device. The best device's
            /// first failing check then supplies the exception and a false result. With no devices
            /// it returns false and leaves the exception null.
            /// </summary>
            public bool Verify(out Exception exception)
            {
                exception = null;

                var matches = _devices.Where(d => d.CheckItems.AllMatched).Select(e => e.Device).ToArray();
                if (matches.Any())
                {
                    MatchedDevice = matches.First();
                    return true;
                }

                MatchedDevice = null;
                var mostPossibleDevice = _devices.OrderByDescending(d => d.CheckItems.MatchedScore).FirstOrDefault();
                return mostPossibleDevice != null && mostPossibleDevice.CheckItems.GetExceptionIfMismatch(out exception);
            }
        }
    }
}
