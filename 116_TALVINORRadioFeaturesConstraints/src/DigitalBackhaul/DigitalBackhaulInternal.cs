/*
 * Sets editability and one fallback value for the digital backhaul fields, using sibling fields of
 * the same record. Repeater type can be edited only when the link mode is not NONE and the IP site
 * flag is off. When that condition fails, the passive setter forces repeater type to
 * DROP_REPEATER. The IP site flag and the drop-repeaters flag depend on link mode, site type and
 * repeater type, so these rules feed into each other.
 */
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.DigitalBackhaul
{
	#region Internal Constraints

	/// <summary>
	/// </summary>
	[ConstraintSettingClass(nameof(DigitalBackhaul), ConstraintLevel.InternalInField)]
	public static class DigitalBackhaulInternal
	{
		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DBCB_DROPREPEATERSPRESENT)]
		public static bool DropRepeatersPresent_Editable(INode self)
		{
			// The drop-repeaters flag is editable only when the repeater type is LINK_REPEATER;
			// every other repeater type makes it read-only.
			string backhaulRepeaterType = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DBCB_BACKHAULREPEATERTYPE).Value;
			if (backhaulRepeaterType == DBCB_BACKHAULREPEATERTYPE_Lov.LINK_REPEATER.Key)
			{
				return true;
			}
			return false;
		}


		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DBCB_IPSCBHSITE)]
		public static bool IPSCBHSite_Editable(INode self)
		{
			IListField backhaulLinkMode = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DBCB_BACKHAULLINKMODE);
			IListField backhaulSiteType = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DBCB_BACKHAULSITETYPE);
			IListField backhaulRepeaterType = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DBCB_BACKHAULREPEATERTYPE);

			// With link mode NONE the flag is always editable; otherwise it needs an ORIGIN_SITE
			// together with a DROP_REPEATER.
			if ((backhaulLinkMode.Value == DBCB_BACKHAULLINKMODE_Lov.NONE.Key) ||
				((backhaulSiteType.Value == DBCB_BACKHAULSITETYPE_Lov.ORIGIN_SITE.Key) &&
				(backhaulRepeaterType.Value == DBCB_BACKHAULREPEATERTYPE_Lov.DROP_REPEATER.Key)))
			{
				return true;
			}
			return false;
		}

		[HostNode(ConsContents.Editable, TALVINORCommonFieldIDs.DBCB_BACKHAULREPEATERTYPE)]
		public static bool BackhaulRepeaterType_Editable(INode self)
		{
			return IsRepeaterTypeEnabled(self);
		}

		/// <summary>
		/// The Editable handler and the value setter both use this method, so the setter acts
		/// exactly when the field is locked.
		/// </summary>
		private static bool IsRepeaterTypeEnabled(INode self)
		{
			IListField backhaulLinkMode = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DBCB_BACKHAULLINKMODE);
			IBoolField ipscbhSite = self.GetSiblingNotNull<IBoolField>(TALVINORCommonFieldIDs.DBCB_IPSCBHSITE);

			if ((backhaulLinkMode.Value != DBCB_BACKHAULLINKMODE_Lov.NONE.Key) && (!ipscbhSite.Value))
			{
				return true;
			}
			return false;
		}

		[HostNode(ConsContents.PassiveValueSetter, TALVINORCommonFieldIDs.DBCB_BACKHAULREPEATERTYPE, Enforced = false)]
		public static void BackhaulRepeaterType_ValueSetter(INode self)
		{
			if (!IsRepeaterTypeEnabled(self))
			{
				IListField backhaulRepeaterType = self.GetSiblingNotNull<IListField>(TALVINORCommonFieldIDs.DBCB_BACKHAULREPEATERTYPE);
				// With the IP site flag on, this forces DROP_REPEATER. At an origin site that
				// keeps IPSCBHSite_Editable true, so the flag can still be cleared.
				backhaulRepeaterType.Value = DBCB_BACKHAULREPEATERTYPE_Lov.DROP_REPEATER.Key;
			}
		}

    }
    #endregion
}
