/*
 * Governs the IP address, port and domain ID fields of each DMR3AuthDataList record. A domain ID
 * of zero disables and clears the IP and port. A new record's domain ID defaults to the lowest
 * free value, and validation rejects a domain ID already used by another record in the same list.
 * The methods find their peer records through the DMR3Systems top-level record, so records under
 * different systems are checked separately.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using SharedUtility;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.DMR3AuthDataList
{

    [ConstraintSettingClass(ConstraintName.Dmr3AuthDataList, ConstraintLevel.Unit_Internal)]
    public static class Dmr3AuthDataListInternal
    {
        #region action

        #region Datil099_SAC-AE_IPPort_Editibility
        /// <summary>
        /// Bound to both the IP and port fields; each is editable only while the sibling domain ID
        /// is non-zero.
        /// </summary>
        [HostNode(Order.Editable, Field.DMR3SAC_IPADDRESS)]
        [HostNode(Order.Editable, Field.DMR3SAC_PORTNUMBER)]
        public static bool IP_Port_Editable(INode self)
        {
            const int NO_AC = 0;
            //1.Visibility rule says if DomainID IS set to None(which value is 0 for now, might change later), the IP address and Port should be disabled.
            var domainIdNode = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SAC_DOMAIN_ID);
            return domainIdNode.Value != NO_AC;
        }
        [HostNode(PassiveOrder.ValueSetter, Field.DMR3SAC_IPADDRESS)]
        public static void IP_ValueSetter(INode self)
        {
            const int NO_AC = 0;
            var domainIdNode = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SAC_DOMAIN_ID);
            // Clearing the IP whenever the domain ID is zero keeps a disabled IP from holding a
            // value entered while a domain was set.
            if (domainIdNode.Value == NO_AC)
            {
                self.Cast<IField>().Reset();
            }
        }
        [HostNode(PassiveOrder.ValueSetter, Field.DMR3SAC_PORTNUMBER)]
        public static void Port_ValueSetter(INode self)
        {
            const int NO_AC = 0;
            var domainIdNode = self.GetSiblingNotNull<IIntegerField>(Field.DMR3SAC_DOMAIN_ID);
            // Same rule as the IP setter, but the port is zeroed by assigning 0 directly instead
            // of calling Reset.
            if (domainIdNode.Value == NO_AC)
            {
                self.Cast<IIntegerField>().Value = 0;
            }
        }
        #endregion

        #region Constraint_DMR3_SAC_DOMAIN_ID_Default_AuthenDomains_Handset_105312-117274
        [ConsException(Source = ConsExceptionType.CPS)]
        [HostNode(Order.Default, Field.DMR3SAC_DOMAIN_ID)]
        public static Int32 DomainID_Default(INode self)
        {
            // Collects the domain IDs of every other record in this list. This node is skipped by
            // reference, so its own current value does not count as taken.
            var recSet = self.GetIntraTopSetRecord(Set.DMR3Systems).GetChildNotNull<IRecSet>(Set.DMR3AuthDataList);
            var min = self.Cast<IIntegerField>().MinOriginal;
            var max = self.Cast<IIntegerField>().MaxOriginal;
            List<int> existIdList = new List<int>();
            foreach (var item in recSet)
            {
                var authIDNode = item.GetFieldNotNull<IIntegerField>(Field.DMR3SAC_DOMAIN_ID);
                if (!ReferenceEquals(self, authIDNode))
                {
                    existIdList.Add(authIDNode.Value);
                }
            }
            // Returns the lowest ID in [MinOriginal, MaxOriginal] that no other record holds; e.g.
            // with range 1..5 and other records holding 1, 2 and 4, the loop returns 3. If every
            // value in the range is taken, it returns DefaultOriginal instead.
            for (int i = min; i <= max; ++i)
            {
                if (!existIdList.Contains(i))
                {
                    return i;
                }
            }
            return self.Cast<IIntegerField>().DefaultOriginal;
        }
        [ConsException(Source = ConsExceptionType.CPS)]
        [HostNode(Order.Valid, Field.DMR3SAC_DOMAIN_ID)]
        public static bool DomainID_valid(INode self)
        {
            var curNode = self.Cast<IIntegerField>();
            var recSet = self.GetIntraTopSetRecord(Set.DMR3Systems).GetChildNotNull<IRecSet>(Set.DMR3AuthDataList);
            foreach (var item in recSet)
            {
                var authIDNode = item.GetFieldNotNull<IIntegerField>(Field.DMR3SAC_DOMAIN_ID);
                // Compares against every other record's domain ID; the reference check stops a
                // node from matching itself, so a list of one record is valid.
                if (!ReferenceEquals(self, authIDNode) && curNode.Value == authIDNode.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.TALVINOR_MSG_DMR3_AC_DOMAINID_DUPLICATED);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #endregion action
    }
}
