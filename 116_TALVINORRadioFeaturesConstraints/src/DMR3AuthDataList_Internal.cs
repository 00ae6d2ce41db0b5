/*
 * Constrains the authentication-data records of a DMR3 system so that each domain ID is distinct
 * across all records in the system's DMR3AuthDataList. A new domain ID defaults to the lowest
 * value in the field's range that no other record uses. A domain ID of 0 disables the IP address
 * and port fields; their passive setters clear them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints
{
    [ConstraintSettingClass("DMR3AuthDataList", ConstraintLevel.Feature)]
    public static class DMR3AuthDataList_Internal
    {
        #region Editable
        /// <summary>
        /// Both the IP address and the port are editable only while the sibling domain ID is
        /// nonzero.
        /// </summary>
        [HostNode("Editable", "DMR3SAC_IPADDRESS")]
        [HostNode("Editable", "DMR3SAC_PORTNUMBER")]
        public static bool IP_Port_Editable(INode self)
        {
            var ret = self.GetSibling("DMR3SAC_DOMAIN_ID") as IIntegerField;
            return ret.Value != 0;
        }
        #endregion

        #region ValueSetter

        [HostNode("PassiveValueSetter", "DMR3SAC_IPADDRESS")]
        public static void IP_ValueSetter(INode self)
        {
            var ret = self.GetSibling("DMR3SAC_DOMAIN_ID") as IIntegerField;
            // With domain ID 0, the IP is reset to its field default, so no stale address remains
            // while the field is locked.
            if (ret.Value == 0)
            {
                (self as IField).Reset();
            }
        }

        [HostNode("PassiveValueSetter", "DMR3SAC_PORTNUMBER")]
        public static void Port_ValueSetter(INode self)
        {
            var ret = self.GetSibling("DMR3SAC_DOMAIN_ID") as IIntegerField;
            // The port is forced to 0 rather than reset, unlike the IP field above.
            if (ret.Value == 0)
            {
                (self as IIntegerField).Value = 0;
            }
        }

        #endregion


        #region Default
        [ConsException(Source = ConsExceptionType.LogMessage)]
        [HostNode("Default", "DMR3SAC_DOMAIN_ID")]
        public static int DomainID_Default(INode self)
        {
            // Walks every record of the enclosing DMR3Systems record's DMR3AuthDataList to collect
            // the IDs already in use.
            IRecSet parentRecSet = self.GetIntraTopSetRecord("DMR3Systems").GetChild("DMR3AuthDataList") as IRecSet;
            int min = (self as IIntegerField).MinOriginal;
            int max = (self as IIntegerField).MaxOriginal;
            var idList = new List<int>();
            foreach (var record in parentRecSet)
            {
                var idField = record.GetField("DMR3SAC_DOMAIN_ID") as IIntegerField;
                // Skips this record's own field so that its current value does not count as taken.
                if (self != idField)
                {
                    idList.Add(idField.Value);
                }
            }

            // Scans upward from the minimum. With min 1, max 5 and other records using 1, 2 and 4,
            // the method returns 3.
            for (int i = min; i <= max; ++i)
            {
                if (!idList.Contains(i))
                {
                    return i;
                }
            }

            // Reached only when every value from min to max is used by another record.
            return (self as IIntegerField).DefaultOriginal;
        }

        #endregion

        #region Valid

        [ConsException(Source = ConsExceptionType.LogMessage)]
        [HostNode("Valid", "DMR3SAC_DOMAIN_ID")]
        public static bool DomainID_valid(INode self)
        {
            IIntegerField node = self as IIntegerField;
            IRecSet parentRecSet = self.GetIntraTopSetRecord("DMR3Systems").GetChild("DMR3AuthDataList") as IRecSet;
            foreach (var record in parentRecSet)
            {
                var idField = record.GetField("DMR3SAC_DOMAIN_ID") as IIntegerField;
                // Compares against every other record; the first match sends the error and stops
                // the loop.
                if (self != idField)
                {
                    if (node.Value == idField.Value)
                    {
                        self.SendInvalidError(CPSErrorCodes.E212700101);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
