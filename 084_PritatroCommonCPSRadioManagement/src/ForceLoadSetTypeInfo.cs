/*
 * Holds one row of a ForceLoadSetMap table. It links a host top set type, a host set type and a
 * reference field name to a target set type. It also carries flags for duplicate items, deep copy,
 * virtual rows and adding multiple sets. Every value is set once in the constructor and exposed
 * through read-only properties.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class ForceLoadSetTypeInfo
    {
        private readonly string reffieldName;
        private readonly bool isVirtual;
        public ForceLoadSetTypeInfo(string HostTopSetType,
                                    string HostSetType,
                                    string ReffieldName,
                                    string TargetSetType,
                                    bool IsSupportDupItem,
                                    List<string> ExpendFieldList,
                                    bool IsDeepCopy,
                                    bool bVirtual = false,
                                    bool canAddMultiple = false)
        {
            this.HostTopSetType = HostTopSetType;
            this.HostSetType = HostSetType;
            reffieldName = ReffieldName;
            TargtSetType = TargetSetType;
            this.IsSupportDupItem = IsSupportDupItem;
            // The list is stored as the given reference, not copied, so later changes to the
            // caller's list show through ExtensionFieldList.
            ExtensionFieldList = ExpendFieldList;
            this.IsDeepCopy = IsDeepCopy;
            // bVirtual and canAddMultiple default to false. A row built without them is
            // non-virtual, so the ForceLoadSetMap host checks count it even when includeVirtual is
            // false.
            isVirtual = bVirtual;
            IsSupportAddMultiSets = canAddMultiple;
        }
        public string HostTopSetType { get; }
        public string HostSetType { get; }
        public string ReffieldName
        {
            get
            { return reffieldName; }
        }
        public string TargtSetType { get; }
        public bool IsSupportDupItem { get; }
        public List<string> ExtensionFieldList { get; }
        public bool IsDeepCopy { get; }
        public bool IsVirtual
        {
            get
            { return isVirtual; }
        }
        public bool IsSupportAddMultiSets { get; }
    }
}
