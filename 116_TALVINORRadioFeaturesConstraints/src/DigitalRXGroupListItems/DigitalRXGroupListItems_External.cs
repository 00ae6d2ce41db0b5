/*
 * Checks that each RX group list item refers to a contact whose digital call is private-type. The
 * contact is resolved to its call in the digital calls set, and the call type is read as flags.
 * The item is accepted only when every flag set is private, one-to-one or private Capacity Plus.
 */
using BL.Core.Interface;
using COM = Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.DigitalRXGroupListItems
{
	[ConstraintSettingClass ("DigitalRXGroupListItems", ConstraintLevel.Cloning)]
	public static class DigitalRXGroupListItems_External
	{
		[HostNode ("Valid_Record", "RXTG_DGUCLCOMP")]
		[ReferSet (RefByNames.PCRContacts, Optional = true)]
		[ReferSet (RefByNames.DigitalCalls, Optional = true)]
		public static bool RXTG_DGUCLCOMP_ValidRecord (INode self, IRecord refRecord)
		{
			return CallValidRecord (self, refRecord);
		}

		private static bool CallValidRecord (INode self, IRecord refRecord)
		{
			DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
			// Only the digital calls set is searched, so a contact with no call there fails with
			// the general contact error.
			string refSetName = RefByNames.DigitalCalls;

			INode callOfGlobalContact = FieldValueRelatedUtil.GetCallFromGlobalContact (refRecord, refSetName);
			if (callOfGlobalContact == null)
			{
				self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_RXGRP_CONTACT_ERROR);
				return false;
			}

			callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType (callOfGlobalContact, CommonFieldNames.DU_CALLTYPE, "DU_ROUTETYPE");
			// A mask test: the value passes only if masking with the three allowed flags leaves it
			// unchanged. Example: PrivateCall alone passes, and any value carrying a flag outside
			// those three fails. None is checked first because masking None also leaves it
			// unchanged.
			if ((callType != DigitalOrCapacityPlusCallType.None) && ((callType & (DigitalOrCapacityPlusCallType.PrivateCall | DigitalOrCapacityPlusCallType.OneToOneCall | DigitalOrCapacityPlusCallType.CPlusPrivateCall)) == callType))
			{
				return true;
			}

			self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_RXGRP_CONTACT_ERROR_PC);
			return false;
		}
	}
}
