/*
 * Checks the backup IP address field. A value must split into exactly four dot-separated parts and
 * then pass the shared IP check, and a failure at either step sends the same IP address error.
 */
using System;
using BL.Core.Interface;
using COM = Pritatro.Common.CustomException;
using SharedUtility;

namespace TALVINOR.RadioFeatures.Constraints.DMR3BackupTCAddr
{
	[ConstraintSettingClass ("DMR3BackupTCAddr", ConstraintLevel.Local)]
	public static class DMR3BackupTCAddr_Internal
	{
		[HostNode ("Valid", "RTCAB_IPADDRESS")]
		public static bool RTCAB_IPADDRESS_Valid (INode self)
		{
			string ipaddr = ((IStrField)self).Value;
			// Split keeps empty parts, so "1.2.3" gives 3 and "1..2.3.4" gives 5; both fail here
			// before the shared check runs.
			if (ipaddr.Split('.').Length != 4)
			{
				self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_IP_ADDRESS_ERROR);
				return false;
			}

			if (!SharedUtility.Utility.IsIPValid (false, ref ipaddr, false))
			{
				self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_IP_ADDRESS_ERROR);
				return false;
			}

			return true;
		}
	}
}
