/*
 * Rejects a forwarding rule record whose port type, UDP port and host IP together repeat those of
 * another record in the same set. The three values are joined into one string per record. That
 * string is compared with each other record's string, and the check stops at the first match with
 * the duplicate-data error.
 */
using System;
using System.Globalization;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.MNISForwardingRules
{
	/// <summary>
	/// MNIS Forwarding Rules constraint
	/// </summary>
	[ConstraintSettingClass("MNISForwardingRules", ConstraintLevel.Internal)]
    public static class MnisForwardingRulesInternal
    {
	    #region Constraint Valid

		[HostNode("Valid", "Record")]
        public static bool MNISFWDR_Record_Valid(INode self)
        {
            IRecord record = self.Cast<IRecord>();
            IRecSet set = self.Parent.Cast<IRecSet>();
            string recordPortType, setPortType;
			string recordPort, setPort;
			string recordHostIp, setHostIp;
            recordPortType = record.GetFieldNotNull<IListField>("MNISFWDR_PORT_TYPE").Value;
            recordPort = record.GetFieldNotNull<IIntegerField>("MNISFWDR_UDP_PORT").Value.ToString(CultureInfo.InvariantCulture.NumberFormat);
            recordHostIp = record.GetFieldNotNull<IStrField>("MNISFWDR_HOST_IP").Value;

            string recordTotal = recordPortType+recordPort+recordHostIp;

			foreach (IRecord setrecord in set)
            {
                // The reference comparison skips only the record being validated, so two distinct
                // records holding equal data still count as duplicates.
                if (setrecord != record)
                {
                    setPortType = setrecord.GetFieldNotNull<IListField>("MNISFWDR_PORT_TYPE").Value;
                    setPort = setrecord.GetFieldNotNull<IIntegerField>("MNISFWDR_UDP_PORT").Value.ToString(CultureInfo.InvariantCulture.NumberFormat);
                    setHostIp = setrecord.GetFieldNotNull<IStrField>("MNISFWDR_HOST_IP").Value;

                    string setTotalString = setPortType+setPort+setHostIp;

                    // The ordinal comparison is exact and case-sensitive, so host IP text that
                    // differs only in letter case or spacing is not treated as a duplicate.
                    if (recordTotal.Equals(setTotalString, StringComparison.Ordinal))
                    {
                        self.SendInvalidError(CPSErrorCodes.MNISForwardingRuleDuplicateDataError);
		                return false;
                    }
                }
            }
            return true;
        }
	    #endregion
    }
}
