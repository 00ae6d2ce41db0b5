/*
 * Sets the BR_MNOS list field from the first VirtualRadioOptions record. When that record's
 * OPTIONS_CFS_LCPEXTENDED flag exists and is true, the field gets the STR_20 key; otherwise it
 * gets STR_15.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.Sites
{
	/// <summary>
	/// constraints of Sites!
	/// </summary>
	/// <remarks>
	/// Response for data outward effect
	/// </remarks>
	[ConstraintSettingClass("Sites", ConstraintLevel.ExternalSubset)]
    public static class Sites_External
    {
		#region BR_VROPTIONS_SET
		/// <summary>
		/// Member CFS_CNFRM_LCPEXT_USE
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		[HostNode("PassiveValueSetter", "BR_MNOS")]
		[ReferSet("VirtualRadioOptions")]
		public static void BR_MNOS_ValueSetter(INode self)
		{
            IBoolField cnfrmLcpExtendedUse = (IBoolField)self.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField(
                "OPTIONS_CFS_LCPEXTENDED");
            // If GetField returns null, the cast keeps null and control takes the else branch, as
            // it does for false, so BR_MNOS always receives one of the two keys.
            if (cnfrmLcpExtendedUse != null && cnfrmLcpExtendedUse.Value)
			{
                ((IListField)self).Value = BR_MNOS_Lov.STR_20.Key;
			}
            else
            {
                ((IListField)self).Value = BR_MNOS_Lov.STR_15.Key;
			}
		}
		#endregion
	}
}
