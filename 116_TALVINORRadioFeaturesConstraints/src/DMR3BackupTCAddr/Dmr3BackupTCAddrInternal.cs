/*
 * Validates the backup TC IP address string and reports the same invalid-address error for both of
 * its two checks.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using SharedUtility;
using System;

namespace TALVINOR.RadioFeatures.Constraints.DMR3BackupTCAddr
{
    [ConstraintSettingClass(ConstraintName.Dmr3BackupTcAddr, ConstraintLevel.Unit_Internal)]
    public static class Dmr3BackupTcAddrInternal
    {
        [HostNode(Order.Valid, Field.RTCAB_IPADDRESS)]
        public static bool RTCAB_IPADDRESS_Valid(INode self)
        {
            string ipString = self.Cast<IStrField>().Value;
            // Requires exactly four dot-separated parts first; e.g. "10.0.0" splits into three and
            // fails before IsIPValid runs.
            if (ipString.Split('.').Length != 4)
            {
                self.SendInvalidError(CPSErrorCodes.TALVINOR_MSG_DMR3_BACKUP_TC_IPADDRESS_INVALID);
                return false;
            }
            // ipString is a local variable passed by ref, so any change IsIPValid makes to it is
            // not written back to the field.
            if (!SharedUtility.Utility.IsIPValid(false, ref ipString, false))
            {
                self.SendInvalidError(CPSErrorCodes.TALVINOR_MSG_DMR3_BACKUP_TC_IPADDRESS_INVALID);
                return false;
            }
            return true;
        }
    }
}
