/*
 * Checks the alias of an RX group list. On a Tonga or Tonga P virtual radio model, it sends an
 * alias error when the device alias rule rejects the value; on any other model every alias is
 * accepted.
 */
using BL.Core.Interface;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using COM = Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalRXGroupList
{
	[ConstraintSettingClass ("DigitalRXGroupList", ConstraintLevel.Cloning)]
	public static class DigitalRXGroupList_External
	{
		[HostNode ("Valid", "RXTG_RXTGLISTALIAS")]
		[ReferSet (RefByNames.VirtualRadioModel)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.Saturn128_IN)]
		public static bool RXTG_RXTGLISTALIAS_Valid (INode self)
		{
			IRecord virtualRadioModelRecord = self.GetRecSetOfTopLevel(RefByNames.VirtualRadioModel)[0];

			// The radio model is read from the first record of the virtual radio model set only.
			bool isError = (DeviceRelatedUtil.IsTonga (virtualRadioModelRecord) || DeviceRelatedUtil.IsTongaP(virtualRadioModelRecord)) && !DeviceRelatedUtil.IsTongaAliasValid (((IStrField)self).Value);
			if (isError)
			{
				self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_ALIAS_ERROR);
				return false;
			}

			return true;
		}
	}
}
