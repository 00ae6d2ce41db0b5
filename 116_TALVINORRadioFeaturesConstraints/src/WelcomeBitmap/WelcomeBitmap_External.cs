using BL.Core;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WelcomeBitmap
{
	/// <summary>
	/// Constraint setting class for welcomeBitmap
	/// </summary>
	[ConstraintSettingClass("WelcomeBitmap", ConstraintLevel.External)]
	public class WelcomeBitmap_External
	{
		/// <summary>
		/// This constraint is used to check if the "WelcomeBitmapContent" node is valid.
		/// </summary>
		/// <param name="self"> It refers to the WelcomeBitmapContent node</param>
		/// <returns>Return true, if the value of "WelcomeBitmapContent" node is valid, false otherwise.</returns>       
		[HostNode("Valid", "WelcomeBitmapContent")]
		[ReferSet("VirtualRadioModel")]
		public static bool WelcomeBitmapContent_Valid(INode self)
		{
			// The sibling is cast with "as", so a missing or differently typed ImageModel node
			// gives null and the comparisons below throw.
			IListField welcomBitmapModelTypeNode = self.GetSibling("ImageModel") as IListField;
			IRecord virtualRadioModelRec = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

			// No image model means no bitmap to check, so this passes for every radio model.
			if (welcomBitmapModelTypeNode.Value == ImageModel_Lov.NONE.Key)
			{
				return true;
			}

			// Each model family accepts only its own image model key; a match passes and any other
			// key reports the same error.
			if (DeviceRelatedUtil.IsBali(virtualRadioModelRec))
			{
				if (welcomBitmapModelTypeNode.Value == ImageModel_Lov.BALI.Key)
				{
					return true;
				}
				self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_WELCOME_BITMAPWITHALIVALUEORIGINALVALUEISNOT_ID);
				return false;
			}

            // Is the model belize FK compatible?
            if (DeviceRelatedUtil.IsBelizeFK(virtualRadioModelRec) || DeviceRelatedUtil.IsBelizeLKRefresh(virtualRadioModelRec)
                || DeviceRelatedUtil.IsMackenzie(virtualRadioModelRec) || DeviceRelatedUtil.IsZambeziFK(virtualRadioModelRec))
            {
                // FK, LK refresh, Mackenzie and Zambezi FK models share the BELIZE and ZAMBEZI
                // keys, while LK legacy below needs BELIZELK instead.
                if (welcomBitmapModelTypeNode.Value == ImageModel_Lov.BELIZE.Key || welcomBitmapModelTypeNode.Value == ImageModel_Lov.ZAMBEZI.Key)
                {
                    return true;
                }
                self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_WELCOME_BITMAPWITHALIVALUEORIGINALVALUEISNOT_ID);
                return false;
            }

            if (DeviceRelatedUtil.IsBelizeLKLegacy(virtualRadioModelRec))
			{
				if (welcomBitmapModelTypeNode.Value == ImageModel_Lov.BELIZELK.Key)
				{
					return true;
				}
				self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_WELCOME_BITMAPWITHALIVALUEORIGINALVALUEISNOT_ID);
				return false;
			}

			if (DeviceRelatedUtil.IsMalta(virtualRadioModelRec))
			{
				if (welcomBitmapModelTypeNode.Value == ImageModel_Lov.MALTA.Key)
				{
					return true;
				}
				self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_WELCOME_BITMAPWITHALIVALUEORIGINALVALUEISNOT_ID);
				return false;
			}

			if (DeviceRelatedUtil.IsRajangFK(virtualRadioModelRec))
			{
				if (welcomBitmapModelTypeNode.Value == ImageModel_Lov.RAJANGFK.Key)
				{
					return true;
				}
				self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_WELCOME_BITMAPWITHALIVALUEORIGINALVALUEISNOT_ID);
				return false;
			}
			
			// A radio model matched by none of the checks above rejects every image model other
			// than NONE.
			self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_WELCOME_BITMAPWITHALIVALUEORIGINALVALUEISNOT_ID);
			return false;
		}
	}
}
