/*
 * Answers questions about how set types relate, using a table of ForceLoadSetTypeInfo rows that
 * link host top set, host set and target set types. GetInstance picks the map from
 * RuntimeInfo.PACIdentifier. PCR gets the PcrForceLoadSetMap subclass, Future gets this base
 * class, and any other value throws NotSupportedException. While the table is null, every lookup
 * returns false or null. This class doesn't assign the table itself.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class ForceLoadSetMap
    {
        protected const int HostTopSetIndex = 0;
        protected const int HostSetIndex = 1;
        protected const int HostRefFieldIndex = 2;
        protected const int TargetSetIndex = 3;
        protected const int SupportDupRecordIndex = 4;
        protected const int HostExtensionFieldIndex = 5;
        protected const int IsDeepCopyIndex = 6;

        /// <summary>
        /// All lookups scan this table and compare types with ==, which for strings is exact and
        /// case-sensitive.
        /// </summary>
        protected List<ForceLoadSetTypeInfo> forceloadSetCategoryTable;

        public static ForceLoadSetMap GetInstance()
        {
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                return new PcrForceLoadSetMap();
            }
            else if (RuntimeInfo.PACIdentifier == PACIdentifier.Future)
            {
                return new ForceLoadSetMap();
            }
            else
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Error Pac {0}", RuntimeInfo.PACIdentifier));
            }
        }

        /// <summary>
        /// With includeVirtual false, rows flagged IsVirtual are skipped. With true, every row
        /// counts.
        /// </summary>
        public virtual bool IsHostTopSetType(string hostTopSetType, bool includeVirtual = false)
        {
            if (forceloadSetCategoryTable == null)
            {
                return false;
            }
            if (!includeVirtual)
            {
                return forceloadSetCategoryTable.Any(rc => rc.HostTopSetType == hostTopSetType && rc.IsVirtual == false);
            }
            return forceloadSetCategoryTable.Any(rc => rc.HostTopSetType == hostTopSetType);
        }

        /// <summary>
        /// The filtering is the same as in IsHostTopSetType, but on the host set type column.
        /// </summary>
        public virtual bool IsHostSetType(string hostSetType, bool includeVirtual = false)
        {
            if (forceloadSetCategoryTable == null)
            {
                return false;
            }
            if (!includeVirtual)
            {
                return forceloadSetCategoryTable.Any(rc => rc.HostSetType == hostSetType && rc.IsVirtual == false);
            }
            return forceloadSetCategoryTable.Any(rc => rc.HostSetType == hostSetType);
        }

        /// <summary>
        /// Virtual rows are always included here, unlike the two host checks above.
        /// </summary>
        public virtual bool IsTargetSetType(string targetTetType)
        {
            if (forceloadSetCategoryTable == null)
            {
                return false;
            }
            return forceloadSetCategoryTable.Any(rc => rc.TargtSetType == targetTetType);
        }

        /// <summary>
        /// Takes the first row whose host set type matches, so an earlier row wins when host set
        /// types repeat.
        /// </summary>
        public virtual ForceLoadSetTypeInfo GetTargetSetTypeInfo(string hostSetType)
        {
            if (forceloadSetCategoryTable == null)
            {
                return null;
            }
            return forceloadSetCategoryTable.FirstOrDefault(rc => rc.HostSetType == hostSetType);
        }

        /// <summary>
        /// This does the same search as GetTargetSetTypeInfoByTargetSet, the first row by target
        /// set type, but it is not virtual, so subclasses can't change it.
        /// </summary>
        public ForceLoadSetTypeInfo GetHostSetTypeInfo(string targetSetType)
        {
            if (forceloadSetCategoryTable == null)
            {
                return null;
            }
            return forceloadSetCategoryTable.FirstOrDefault(rc => rc.TargtSetType == targetSetType);
        }

        /// <summary>
        /// Takes the first row whose host top set type matches, with virtual rows included.
        /// </summary>
        public virtual ForceLoadSetTypeInfo GetTargetSetTypeInfoByTopSet(string hostTopSetType)
        {
            if (forceloadSetCategoryTable == null)
            {
                return null;
            }

            return forceloadSetCategoryTable.FirstOrDefault(rc => rc.HostTopSetType == hostTopSetType);
        }

        public virtual ForceLoadSetTypeInfo GetTargetSetTypeInfoByTargetSet(string targetSetType)
        {
            if (forceloadSetCategoryTable == null)
            {
                return null;
            }

            return forceloadSetCategoryTable.FirstOrDefault(rc => rc.TargtSetType == targetSetType);
        }
    }
}
