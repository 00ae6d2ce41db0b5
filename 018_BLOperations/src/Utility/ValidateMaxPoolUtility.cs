/*
 * Checks whether adding or locally copying records would push embedded or force-load record sets
 * past their maximum pool size, and computes how many such operations still fit. Each public
 * method builds an algorithm delegate that gives the number of records one operation adds to a
 * given set. It hands that delegate to a visitor that walks the record tree.
 * ValidateMaxPoolVisitor compares current plus added counts with MaxPoolNum and collects one error
 * per set name. GetThresholdNumBasedOnMaxPoolNumberVisitor keeps the smallest remaining-capacity
 * quotient. Local-copy checks can also extend to the force-load records selected by reference
 * fields in the target record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;

namespace BL.Operations.Utility
{
    public static class ValidateMaxPoolUtility
    {
        /// <summary>
        /// Get all refer fields under the special record node
        /// </summary>
        /// <param name="record">
        /// The BL record
        /// </param>
        /// <returns>
        /// The fields list. It maybe empty
        /// </returns>
        public static List<IRefField> ListAllReferField(IRecord record)
        {
            var results = new List<IRefField>();
            using (FindBLReferField visitor = new FindBLReferField())
            {
                record.Accept(visitor);
                // ReferFields is taken from the FindBLReferField visitor after it walks the
                // record.
                results = visitor.ReferFields;
            }

            return results;
        }

        public static bool CanAddEnhance(IRecSet recset, int duplicatedCount, out List<CPSMessage> error)
        {
            // Each add puts duplicatedCount records in recset itself and DefaultNum times that in
            // every other set. For example, adding 3 records whose embedded set has DefaultNum 4
            // counts 3 for recset and 12 for the embedded set.
            Func<IRecSet, int> algorithm = set =>
            {
                return recset.Name == set.Name ? duplicatedCount : set.DefaultNum * duplicatedCount;
            };

            using (var validate = new ValidateMaxPoolVisitor(duplicatedCount, algorithm))
            {
                recset.Accept(validate);
                // Returns false with the visitor's messages if any set would overflow; otherwise
                // returns true with an empty list.
                if (validate.ErrorMsg.Any())
                {
                    error = validate.ErrorMsg;
                    return false;
                }
            }

            error = new List<CPSMessage>();
            return true;
        }

        public static bool CanLocalCopyEnhance(IRecord targetRecord, int duplicatedCount, bool isNeedCopyForceLoadSet, out List<CPSMessage> error)
        {
            // Counts the records one copy run adds to a set. When the set two levels up
            // (set.Parent.Parent) is embedded, its TotalNum multiplies the count unless the target
            // record is itself in an embedded set. For example, set TotalNum 3, grandparent
            // TotalNum 2, a top-level target and duplicatedCount 4 give 3 × 2 × 4 = 24. Otherwise
            // embedded sets count TotalNum × duplicatedCount, and all other sets count just
            // duplicatedCount.
            Func<IRecSet, int> algorithm = set =>
            {
                int multiple = 1;
                if ((set.Parent.Parent as IRecSet).RecSetType == SetType.Embed)
                {
                    multiple = (set.Parent.Parent as IRecSet).TotalNum;
                    if (targetRecord.RecSet.RecSetType == SetType.Embed)
                    {
                        return set.TotalNum * duplicatedCount;
                    }
                    else
                    {
                        return set.TotalNum * multiple * duplicatedCount;
                    }
                }
                else
                {
                    if (set.RecSetType == SetType.Embed)
                    {
                        return set.TotalNum * duplicatedCount;
                    }

                    return duplicatedCount;
                }
            };

            // step 1: validate target record
            using (var validate = new ValidateMaxPoolVisitor(duplicatedCount, algorithm))
            {
                // The target record is checked first; the force-load records are checked only if
                // it passes.
                targetRecord.Accept(validate);
                if (validate.ErrorMsg.Any())
                {
                    error = validate.ErrorMsg;
                    return false;
                }
            }

            // step 2: force load valid.
            if (isNeedCopyForceLoadSet)
            {
                // Each force-load record is validated with the same algorithm and a fresh visitor.
                // The first one that overflows ends the check with its messages.
                var forceSets = FindForceLoadSets(targetRecord);

                foreach (var item in forceSets)
                {
                    using (var validate = new ValidateMaxPoolVisitor(duplicatedCount, algorithm))
                    {
                        item.Accept(validate);
                        if (validate.ErrorMsg.Any())
                        {
                            error = validate.ErrorMsg;
                            return false;
                        }
                    }
                }
            }

            error = new List<CPSMessage>();
            return true;
        }

        /// <summary>
        /// Returns records, not sets: the records selected by the target's reference fields whose
        /// set has Force nature. A record selected by several fields appears once per field.
        /// </summary>
        private static List<IRecord> FindForceLoadSets(IRecord targetRecord)
        {
            var fields = ListAllReferField(targetRecord);
            var sets = new List<IRecord>();
            foreach (var item in fields)
            {
                if (item.SelRecord != null && item.SelRecord.RecSet.RecSetNatureType == Core.Interface.NatureType.Force)
                {
                    var selRecord = item.SelRecord;
                    sets.Add(selRecord);
                }
            }

            return sets;
        }

        public static int GetThresholdNumForAdd(IRecSet recset)
        {
            Func<IRecSet, int> algorithm = set =>
            {
                // One add uses one record of recset and DefaultNum records of each other set,
                // matching CanAddEnhance with duplicatedCount 1.
                return recset.Name == set.Name ? 1 : set.DefaultNum;
            };

            using (var visitor = new GetThresholdNumBasedOnMaxPoolNumberVisitor(algorithm))
            {
                recset.Accept(visitor);
                // ThresNum stays int.MaxValue when no set limits the count, and that value is
                // returned as is. A negative value, meaning a set is already over its pool,
                // becomes 0.
                if (visitor.ThresNum >= 0)
                {
                    return visitor.ThresNum;
                }
                else
                {
                    return 0;
                }
            }
        }

        public static int GetThresholdNumForLocalCopy(IRecord targetRecord, bool isNeedCopyForceLoadSet)
        {
            // Uses the same per-set counts as CanLocalCopyEnhance for a single copy, so the
            // visitor yields how many copies fit.
            Func<IRecSet, int> algorithm = set =>
            {
                int multiple = 1;
                if ((set.Parent.Parent as IRecSet).RecSetType == SetType.Embed)
                {
                    multiple = (set.Parent.Parent as IRecSet).TotalNum;
                    if (targetRecord.RecSet.RecSetType == SetType.Embed)
                    {
                        return set.TotalNum;
                    }
                    else
                    {
                        return set.TotalNum * multiple;
                    }
                }
                else
                {
                    if (set.RecSetType == SetType.Embed)
                    {
                        return set.TotalNum;
                    }

                    return 1;
                }
            };

            int thresNum = 0;

            using (var visitor = new GetThresholdNumBasedOnMaxPoolNumberVisitor(algorithm))
            {
                targetRecord.Accept(visitor);
                thresNum = visitor.ThresNum;
            }

            // A non-positive threshold from the target record returns 0 at once, without visiting
            // force-load records.
            if (thresNum <= 0)
            {
                return 0;
            }

            if (isNeedCopyForceLoadSet)
            {
                var forceSets = FindForceLoadSets(targetRecord);
                foreach (var item in forceSets)
                {
                    using (var visitor = new GetThresholdNumBasedOnMaxPoolNumberVisitor(algorithm))
                    {
                        item.Accept(visitor);
                        // The smallest capacity across the target and every force-load record
                        // wins.
                        thresNum = Math.Min(thresNum, visitor.ThresNum);
                    }
                }
            }

            if (thresNum <= 0)
            {
                return 0;
            }

            return thresNum;
        }
    }

    /// <summary>
    /// Finds how many times an operation fits. For each used set it divides the free pool space by
    /// the records one operation needs there and keeps the minimum. For example, MaxPoolNum 100
    /// with 90 in use and 4 needed per operation gives (100 - 90) / 4 = 2 after integer division.
    /// </summary>
    public class GetThresholdNumBasedOnMaxPoolNumberVisitor : Visitor
    {
        private readonly Func<IRecSet, int> _algorithm;

        public int ThresNum { get; private set; } = int.MaxValue;

        public GetThresholdNumBasedOnMaxPoolNumberVisitor(Func<IRecSet, int> algorithm) : base()
        {
            this._algorithm = algorithm;
        }

        public override void VisitRecSet(IRecSet set)
        {
            // Sets not used by the current document are skipped. Unlike ValidateMaxPoolVisitor,
            // every other set counts, not only embedded or force-load sets.
            if (!(set as INodeInternal).IsCurDocumentUsed)
            {
                return;
            }

            int maxdefaultNum;
            var curNum = set.DocumentInternal.GetCurrentEmSetPoolNumber(set, out maxdefaultNum);

            // A set that needs zero records per operation sets no limit and is skipped, which also
            // keeps the division below from dividing by zero.
            if (this._algorithm(set) == 0)
            {
                return;
            }

            var num = (set.MaxPoolNum - curNum) / this._algorithm(set);

            this.ThresNum = Math.Min(ThresNum, num);
        }
    }

    /// <summary>
    /// Collects an error for each embedded or force-load set whose current pool count plus the
    /// records the algorithm adds would exceed MaxPoolNum.
    /// </summary>
    public class ValidateMaxPoolVisitor : Visitor
    {
        private readonly int dupCount;

        private readonly Func<IRecSet, int> _algorithm;

        /// <summary>
        /// Names of sets already reported, so each set name gets at most one message even if
        /// several sets with that name are visited.
        /// </summary>
        private readonly HashSet<string> errorRecsetName = new HashSet<string>();

        public List<CPSMessage> ErrorMsg { get; } = new List<CPSMessage>();

        public ValidateMaxPoolVisitor(int duplicateCount, Func<IRecSet, int> algorithm) : base()
        {
            dupCount = duplicateCount;
            _algorithm = algorithm;
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (!(set as INodeInternal).IsCurDocumentUsed)
            {
                return;
            }

            if (set.RecSetType == Core.Interface.SetType.Embed || set.RecSetNatureType == Core.Interface.NatureType.Force)
            {
                int maxdefaultNum;
                var curNum = set.DocumentInternal.GetCurrentEmSetPoolNumber(set, out maxdefaultNum);

                var num = this._algorithm(set) + curNum;
                // For example, 90 in use plus 12 added is 102, which exceeds a MaxPoolNum of 100
                // and is reported with the arguments "102" and "100".
                if (num > set.MaxPoolNum && !errorRecsetName.Contains(set.Name))
                {
                    var msg = new CPSMessage(
                               set,
                               MessageLevel.ERROR,
                               (Core.Interface.CPSErrorCodes)700100103,
                               new[] { num.ToString(CultureInfo.InvariantCulture), set.MaxPoolNum.ToString(CultureInfo.InvariantCulture) });
                    this.ErrorMsg.Add(msg);
                    errorRecsetName.Add(set.Name);
                }
            }
        }
    }
}
