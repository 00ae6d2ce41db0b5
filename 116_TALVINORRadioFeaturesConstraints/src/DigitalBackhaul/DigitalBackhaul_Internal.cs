/*
 * Sets the editable state of the digital backhaul fields from their sibling fields in the same
 * record. The link mode, site type, repeater type and IPSC backhaul site fields depend on one
 * another. The passive setter puts the repeater type back to drop repeater whenever the editable
 * rule turns it off.
 */
using System;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.DigitalBackhaul
{
	[ConstraintSettingClass ("DigitalBackhaul", ConstraintLevel.Local)]
	public static class DigitalBackhaul_Internal
	{
		[HostNode ("Editable", "DBCB_DROPREPEATERSPRESENT")]
		public static bool DropRepeatersPresent_Editable (INode self)
		{
			// The drop repeaters field can be edited only while the repeater type is link
			// repeater; any other repeater type locks it.
			IListField dbcbBackhaulRepeaterType = (IListField)self.GetSibling (DBCB_BACKHAULREPEATERTYPE.Name);
			if (dbcbBackhaulRepeaterType.Value == DBCB_BACKHAULREPEATERTYPE_Lov.LINK_REPEATER.Key)
			{
				return true;
			}
			return false;
		}

		[HostNode ("Editable", "DBCB_IPSCBHSITE")]
		public static bool IPSCBHSite_Editable (INode self)
		{
			//If L3H Trunked is selected, the user must select the “Backhaul Site Type” to “Origin Site”
			//and the Repeater Type to “Drop Repeater”.
			IListField dbcbBackhaulLinkMode = (IListField)self.GetSibling (DBCB_BACKHAULLINKMODE.Name);
			IListField dbcBackhaulSiteType = (IListField)self.GetSibling (DBCB_BACKHAULSITETYPE.Name);
			IListField dbcBackhaulRepeaterType = (IListField)self.GetSibling (DBCB_BACKHAULREPEATERTYPE.Name);

			// With link mode NONE this is editable whatever the other two fields hold. Otherwise
			// both conditions are needed: site type ORIGIN_SITE with repeater type LINK_REPEATER
			// returns false.
			if (dbcbBackhaulLinkMode.Value == DBCB_BACKHAULLINKMODE_Lov.NONE.Key
				|| (dbcBackhaulSiteType.Value == DBCB_BACKHAULSITETYPE_Lov.ORIGIN_SITE.Key && dbcBackhaulRepeaterType.Value == DBCB_BACKHAULREPEATERTYPE_Lov.DROP_REPEATER.Key))
				return true;

			return false;
		}

		[HostNode ("Editable", "DBCB_BACKHAULREPEATERTYPE")]
		public static bool BackhaulRepeaterType_Editable (INode self)
		{
			return IsRepeaterTypeEnabled (self);
		}

		/// <summary>
		/// Shared by the editable rule and the passive setter, so the field is locked and reset
		/// under the same condition.
		/// </summary>
		private static bool IsRepeaterTypeEnabled (INode self)
		{
			IListField dbcbBackhaulLinkMode = self.GetSibling<IListField> (DBCB_BACKHAULLINKMODE.Name);
			IBoolField dbcbIPSCBHSite = self.GetSibling<IBoolField> (DBCB_IPSCBHSITE.Name);

			// Example: link mode not NONE and IPSC backhaul site false gives true; setting the
			// IPSC backhaul site to true locks the repeater type.
			return (dbcbBackhaulLinkMode.Value != DBCB_BACKHAULLINKMODE_Lov.NONE.Key && !dbcbIPSCBHSite.Value);
		}

		[HostNode ("PassiveValueSetter", "DBCB_BACKHAULREPEATERTYPE", Enforced = false)]
		public static void BackhaulRepeaterType_ValueSetter (INode self)
		{
			// While locked, the repeater type is forced to DROP_REPEATER, which is the repeater
			// type IPSCBHSite_Editable accepts together with an origin site.
			if (!IsRepeaterTypeEnabled (self))
			{
				IListField dbcbBackhaulRepeaterType = self.GetSibling<IListField> (DBCB_BACKHAULREPEATERTYPE.Name);
				dbcbBackhaulRepeaterType.Value = DBCB_BACKHAULREPEATERTYPE_Lov.DROP_REPEATER.Key;
			}
		}
	}
}
