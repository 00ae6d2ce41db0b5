/*
 * Controls which emergency fields can be edited and resets the revert channel reference when they
 * are locked. The main gate is the alarm type: when it is disabled, every field listed on
 * Mode_Editable is locked. The alert mode then splits the hot-mic cycle fields from the
 * polite-retry fields, so only one of those two groups is editable at a time.
 */
using BL.Core.Interface;
using COM = Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalEmergencySystems
{
	[ConstraintSettingClass ("DigitalEmergencySystems", ConstraintLevel.Local)]
	public static class DigitalEmergencySystems_Internal
	{
		[HostNode ("Editable", "DESS_EMALRTSEL")]
		[HostNode ("Editable", "DESS_IMPOLITERETRYNUM")]
		[HostNode ("Editable", "DESS_POLITERETRYNUM")]
		[HostNode ("Editable", "DESS_EMHOTMICCLCNT")]
		[HostNode ("Editable", "DESS_EMHOTMICDUR")]
		[HostNode ("Editable", "DESS_EMHOTMICRXDUR")]
		[HostNode ("Editable", "DESS_EMHOTMICTXDUR")]
		[HostNode ("Editable", "DESS_EMERINT")]
		[HostNode ("Editable", "DESS_DIGITEMRVRTPERSIT_Zone")]
		[HostNode ("Editable", "DESS_DIGITEMRVRTPERSIT")]
		[HostNode ("Editable", "DESS_EMERGENCYGROUPIT")]
		[HostNode ("Editable", "DESS_EMERGENCYPREAMBLE")]
		[HostNode ("Editable", "DESS_EMERGENCYACKREQUIRED")]
		public static bool Mode_Editable (INode self)
		{
			IListField alarmType = (IListField)self.GetSibling (DESS_EMGCYALRMTYPE.Name);
			if (alarmType.Value == DESS_EMGCYALRMTYPE_Lov.STR_DISABLED.Key)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs for both revert channel fields. When the alarm type is disabled, it clears the
		/// reference so no stale channel stays selected.
		/// </summary>
		[HostNode ("PassiveValueSetter", "DESS_DIGITEMRVRTPERSIT_Zone")]
		[HostNode ("PassiveValueSetter", "DESS_DIGITEMRVRTPERSIT")]
		public static void DESS_DIGITEMRVRTPERSIT_Zone_ValueSetter (INode self)
		{
			if (!(Mode_Editable (self)))
			{
				(self as IRefField).Reset ();
			}
		}

		/// <summary>
		/// These fields also carry Mode_Editable. This rule makes them editable only when the alert
		/// mode is not emergency call with voice, the exact opposite of Cycles_Editable.
		/// </summary>
		[HostNode ("Editable", "DESS_POLITERETRYNUM")]
		[HostNode ("Editable", "DESS_EMERGENCYACKREQUIRED")]
		public static bool PoliteRetries_Editable (INode self)
		{
			return !Cycles_Editable (self);
		}

		[HostNode ("Editable", "DESS_EMHOTMICCLCNT")]
		[HostNode ("Editable", "DESS_EMHOTMICDUR")]
		[HostNode ("Editable", "DESS_EMHOTMICRXDUR")]
		[HostNode ("Editable", "DESS_EMHOTMICTXDUR")]
		public static bool Cycles_Editable (INode self)
		{
			// Editable only in the Emergency Mode of "Emergency Call/Alarm with voice"
			IListField alarmMode = (IListField)self.GetSibling (DESS_EMALRTSEL.Name);
			// Any alert mode other than EMERCALRWITHVOICE, including an unset value, locks the
			// hot-mic fields.
			if (alarmMode.Value != DESS_EMALRTSEL_Lov.EMERCALRWITHVOICE.Key)
			{
				return false;
			}
			return true;
		}
	}
}
