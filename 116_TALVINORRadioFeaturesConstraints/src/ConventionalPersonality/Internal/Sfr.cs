/*
 * Static rule callbacks for conventional personality channel fields, restricting what may be set
 * or edited while the channel's SFR mode is enhanced or compatible, as reported by SfrIsEnhanced
 * and SfrIsCompatible on the node. HostNode attributes tie each method to a rule kind (Valid,
 * Valid_PrependValue, Valid_Record, Valid_ItemValue, Editable or PassiveValueSetter) and one or
 * more field keys. Most methods also carry ProductCPVersion or ReleaseVersion tags. Validators
 * report a CPSErrorCodes entry through SendInvalidError before returning false, Editable rules
 * return a flag, and the setter writes a bool field. The class holds no state and reads other
 * fields only through GetSiblingNotNull.
 */
namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;
	using TALVINOR.RadioFeatures.Consts;

    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Global)]
    public static class Sfr
    {
		[HostNode("Valid", "CP_TXFREQ")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.MTPx50,Version ="11.00")]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="08.03")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version

		public static bool TX_Frequency_MHz_Valid(INode self)
		{
			// The receive frequency is read from the same channel so the two frequencies can be
			// compared.
			var refCP_RXFREQ = self.GetSiblingNotNull<IDecimalField>("CP_RXFREQ");

			// Only an exact mismatch fails: in enhanced mode, TX 451.0 against RX 451.5 reports
			// the error, while equal values or a non-enhanced channel pass.
			if (self.SfrIsEnhanced() && (self.Cast<IDecimalField>().Value != refCP_RXFREQ.Value))
			{
				self.SendInvalidError(CPSErrorCodes.SFRNotEnhancedErrW5);
				return false;
			}
			return true;
		}

		#region CompatibleMode
		/// <summary>
		/// Same frequency rule as TX_Frequency_MHz_Valid, but tagged for the Tetra family and
		/// triggered by compatible mode instead of enhanced mode, with its own error code.
		/// </summary>
		[HostNode("Valid", "CP_TXFREQ")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.Tetra)]
		#endregion Product Version
		public static bool TX_Frequency_MHz_CompatibleMode_Valid(INode self)
		{
			var refCP_RXFREQ = self.GetSiblingNotNull<IDecimalField>("CP_RXFREQ");

			if (self.SfrIsCompatible() && (self.Cast<IDecimalField>().Value != refCP_RXFREQ.Value))
			{
				self.SendInvalidError(CPSErrorCodes.SFRNotCompatibleErr);
				return false;
			}
			return true;
		}
		#endregion CompatibleMode

		/// <summary>
		/// Checks a candidate prepend value for the GPS revert field; the restriction applies only
		/// when the channel is both enhanced and IsRxTx.
		/// </summary>
		[HostNode("Valid_PrependValue", "CP_GPSRVRTPERSIT")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.MTPx50,Version ="11.00")]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="12.05")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version

		public static bool GPSRevert_Par_ValidPrepend(INode self, string itemValue)
		{
			if (self.SfrIsEnhanced() && self.IsRxTx())
			{
				// In that case SELECTED is the one accepted prepend key, and any other key is
				// rejected with SetTimerValidErr.
				if (itemValue != CP_GPSRVRTPERSIT_Lov.SELECTED.Key)
				{
					self.SendInvalidError(CPSErrorCodes.SetTimerValidErr);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the copy button's enabled state instead of returning it. It is false for an
		/// RX-only parent channel or an enhanced channel, and true otherwise.
		/// </summary>
		[HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.Telex)]
		[ReleaseVersion(Version = "R2.7.0")]
		#endregion Product Version
		public static void COPY_BUTTON_ENABLE_ParLgt_Editable_R270(INode self)
        {
			// The RX-only test is made on the parent node, because this flag sits below the
			// channel rather than beside its fields.
			if (self.Parent.IsRxOnly())
			{
				self.Cast<IBoolField>().Value = false;
			}
			else if (self.SfrIsEnhanced())
			{
				self.Cast<IBoolField>().Value = false;
			}
			else
			{
				self.Cast<IBoolField>().Value = true;
			}
		}

		/// <summary>
		/// One rule serves both inbound and outbound colour code fields; they are editable only in
		/// enhanced mode, the reverse of the fields below.
		/// </summary>
		[HostNode("Editable", "CP_SFRINBOUNDCOLORCODE")]
		[HostNode("Editable", "CP_SFROUTBOUNDCOLORCODE")]
		public static bool CP_SFRINBOUNDCOLORCODE_Editable(INode self)
		{
			return self.SfrIsEnhanced();
		}

		/// <summary>
		/// Tetra counterpart of AllowTalkaround_Editable. It locks colour code, phone gateway,
		/// multi-site and system controller fields while enhanced; CP_COLORCODE is also bound below
		/// for the other product families.
		/// </summary>
		[HostNode("Editable", "CP_COLORCODE")]
		[HostNode("Editable", "CP_PHONEGWEN")]
		[HostNode("Editable", "CP_MLTSTSLTEN")]
		[HostNode("Editable", "CP_SYSTEMCONTROLLERMODE")]
		#region Product Version
		[ProductCPVersion(Version ="04.00",Product = ProductFamily.Tetra)]
		#endregion Product Version
		public static bool ColorCode_Editable(INode self)
        {
			return !self.SfrIsEnhanced();
		 }

		/// <summary>
		/// Locks every listed channel field while the channel is enhanced, matching the validators
		/// further down that reject non-default values in that mode.
		/// </summary>
		[HostNode("Editable", "CP_TALKAROUNDEN")]
		[HostNode("Editable", "CP_COLORCODE")]
		[HostNode("Editable", "CP_PHONESYSIT")]
		[HostNode("Editable", "CP_SLTASSGMNT")]
		[HostNode("Editable", "CP_TXFREQ")]
		[HostNode("Editable", "CP_625EDMEN")]
		[HostNode("Editable", "CP_SCHGPSEN")]
		[HostNode("Editable", "CP_MLTSTPSNLTIND")]
		[HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
		[HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_OBTRUNKMODE")]
        #region Product Version
        [ProductCPVersion(Product = ProductFamily.MTPx50,Version ="11.00")]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="08.03")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool AllowTalkaround_Editable(INode self)
		{
			return !self.SfrIsEnhanced();
		}

		/// <summary>
		/// Locks CP_TRTEN while enhanced; EnhancedChannelAccess_ParParLgt_Valid applies the
		/// matching value check.
		/// </summary>
		[HostNode("Editable", "CP_TRTEN")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.MTPx50,Version ="-14.00")]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="-11.00")]
		#endregion Product Version
		public static bool EnhancedChannelAccess_ParParLgt_Editable(INode self)
		{
			return !self.SfrIsEnhanced();
		}

		#region GPS Disabled
		#region GPSRevertTimgerWhenCallEnded
		/// <summary>
		/// Rejects any record chosen for the GPS revert field while enhanced. Only the prepend
		/// value SELECTED can then pass, through GPSRevert_Par_ValidPrepend.
		/// </summary>
		[HostNode("Valid_Record", "CP_GPSRVRTPERSIT")]
		#region Product Version
		[ProductCPVersion(Version = "11.00", Product = ProductFamily.MTPx50)]
		[ProductCPVersion(Version = "12.05", Product = ProductFamily.Telex)]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool GPSRevert_Par_ValidRecord(INode self, IRecord refRecord)
		{
			if (self.SfrIsEnhanced())
			{
				self.SendInvalidError(CPSErrorCodes.SetTimerValidErr);
				return false;
			}

			return true;
		}
		#endregion GPSEnable
		#endregion GPS Disabled

		#region Miscellaneous
		/// <summary>
		/// Talkaround may stay off in enhanced mode; only a true value reports SFRTalkAroundErr.
		/// </summary>
		[HostNode("Valid", "CP_TALKAROUNDEN")]
		#region Product Version
		[ProductCPVersion(Version ="11.00", Product = ProductFamily.MTPx50)]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="08.03")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool AllowTalkaround_ParParLgt_Valid(INode self)
		{
			// Starts valid so that non-enhanced channels and false values fall through to true.
			bool isValid = true;

			if (self.SfrIsEnhanced())
			{
				if (self.Cast<IBoolField>().Value)
				{
					self.SendInvalidError(CPSErrorCodes.SFRTalkAroundErr);
					isValid = false;
				}

			}
			return isValid;
		}
		#endregion Miscellaneous

		#region EnhancedGPS
		#region Ena/Dis GPS
		#region 1. Scan Triggered GPS
		/// <summary>
		/// Scan-triggered GPS must be off while enhanced; outside enhanced mode any value passes.
		/// </summary>
		[HostNode("Valid", "CP_SCHGPSEN")]
		#region Product Version
		[ProductCPVersion(Version ="11.00", Product = ProductFamily.MTPx50)]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="12.05")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool EnhancedGPS_Par_Valid(INode self)
		{
			if (self.SfrIsEnhanced() && self.Cast<IBoolField>().Value)
			{
				self.SendInvalidError(CPSErrorCodes.SFRGPSCEnhanced);
				return false;
			}
			return true;
		}
		#endregion 1. Scan Triggered GPS
		#endregion Ena/Dis GPS
		#endregion EnhancedGPS

		#region IPSiteConnect
		/// <summary>
		/// A true multi-position notification value is rejected only in enhanced mode.
		/// </summary>
		[HostNode("Valid", "CP_MLTSTPSNLTIND")]
		#region Product Version
		[ProductCPVersion(Version = "11.00", Product = ProductFamily.MTPx50)]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="08.03")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool IPSiteConnect_ParParLgt_Valid(INode self)
		{
			bool isValid = true;
			if (self.SfrIsEnhanced())
			{
				if (self.Cast<IBoolField>().Value)
				{
					self.SendInvalidError(CPSErrorCodes.MultiPositionNotificationErr);
					isValid = false;
				}
			}
			return isValid;
		}
		#endregion IPSiteConnect

		#region IP-Site/System Controller
		#region System Controller Mode
		/// <summary>
		/// Unlike most rules here, both enhanced and compatible modes forbid a true system
		/// controller mode.
		/// </summary>
		[HostNode("Valid", "CP_SYSTEMCONTROLLERMODE")]
		#region Product Version
		[ProductCPVersion(Version = "04.00", Product = ProductFamily.Tetra)]
		#endregion Product Version
		 public static bool SystemControllerMode_Valid(INode self)
		{
			if (self.SfrIsEnhanced() || self.SfrIsCompatible())
			{
				if (self.Cast<IBoolField>().Value)
				{
					self.SendInvalidError(CPSErrorCodes.SysCtrlModeNotAllowErr);
					return false;
				}
			}
			return true;
		}
		#endregion System Controller Mode
		#endregion IP-Site Or System Controller

		#region SFREnhanced Project
		#region Other Features
		#region Dual Capacity Direct Mode
		/// <summary>
		/// A true dual capacity direct mode value fails only while enhanced.
		/// </summary>
		[HostNode("Valid", "CP_625EDMEN")]
		#region Product Version
		[ProductCPVersion(Version = "11.00", Product = ProductFamily.MTPx50)]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="08.03")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool DualCapacityDirectMode_Valid(INode self)
		{
			if (self.SfrIsEnhanced() && self.Cast<IBoolField>().Value)
			{
				self.SendInvalidError(CPSErrorCodes.SFR625EDMENErr);
				return false;
			}
			return true;
		}
		#endregion Dual Capacity Direct Mode
		#endregion Other Features
		#endregion SFREnhanced Project

		#region EnhancedChannelAccess
		/// <summary>
		/// Value check paired with the CP_TRTEN Editable rule; true is rejected while enhanced.
		/// </summary>
		[HostNode("Valid", "CP_TRTEN")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.MTPx50,Version ="-14.00")]
		[ProductCPVersion(Product = ProductFamily.Telex,Version ="-11.00")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex,Version ="-23.22")]
		#endregion Product Version

		public static bool EnhancedChannelAccess_ParParLgt_Valid(INode self)
		{
			if (self.SfrIsEnhanced() && self.Cast<IBoolField>().Value)
			{
				self.SendInvalidError(CPSErrorCodes.SFRECA_Err);
				return false;
			}
			return true;
		}
		#endregion EnhancedDigitalChannelAccess

		#region MultiLine/IPSiteConnect
		/// <summary>
		/// Option board trunking may be true only outside enhanced mode.
		/// </summary>
		[HostNode("Valid", "CP_OBTRUNKMODE")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.MTPx50,Version ="11.00")]
		[ProductCPVersion(Product = ProductFamily.MTPT50ex)]
		#endregion Product Version
		public static bool OptionBoardTrunking_Par_Valid(INode self)
		{
			if (self.SfrIsEnhanced() && self.Cast<IBoolField>().Value)
			{
				self.SendInvalidError(CPSErrorCodes.OBTrunkModeNotAllowErr);
				return false;
			}
			return true;
		}
		#endregion MultiLine/IPSiteConnect

		/// <summary>
		/// Validates a candidate list item: in enhanced or compatible mode the only accepted key is
		/// NONE.
		/// </summary>
		[HostNode("Valid_ItemValue", "CP_PHONEGWEN")]
		#region Product Version
		[ProductCPVersion(Version = "04.00", Product = ProductFamily.Tetra)]
		#endregion Product Version
		public static bool PhoneGateway_ValidItem(INode self, string item)
		{
			if (self.SfrIsEnhanced() || self.SfrIsCompatible())
			{
				// The key is compared ordinally, so a key that differs only in case from NONE is
				// rejected.
				if (item.NotEqualsOrdinal(CP_PHONEGWEN_Lov.NONE.Key))
				{
					self.SendInvalidError(CPSErrorCodes.PhoneGWErr);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same pattern as PhoneGateway_ValidItem for the multi-site slot field: only the NONE key
		/// passes in enhanced or compatible mode.
		/// </summary>
		[HostNode("Valid_ItemValue", "CP_MLTSTSLTEN")]
		#region Product Version
		[ProductCPVersion(Version = "04.00", Product = ProductFamily.Tetra)]
		#endregion Product Version
		public static bool IPSiteConnect_CP_MLTSTSLTEN_ValidItem(INode self, string item)
		{
			if (self.SfrIsEnhanced() || self.SfrIsCompatible())
			{
				if (item.NotEqualsOrdinal(CP_MLTSTSLTEN_Lov.NONE.Key))
				{
					self.SendInvalidError(CPSErrorCodes.SecondaryMSINotSupportErr);
					return false;
				}
			}
			return true;
		}

		#region Read Only
		#region ReadOnly Editable
		#region Enhanced Control Channel

		/// <summary>
		/// Decides editability from the sibling CP_SFRENABLE list value rather than from
		/// SfrIsEnhanced.
		/// </summary>
		[HostNode("Editable", "CP_SFRECA")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.Tetra,Version ="04.00")]
		#endregion Product Version
		public static bool EnhancedChannelAccess_ParRep_Editable(INode self)
		{
			var refCP_SFRENABLE = self.GetSiblingNotNull<IListField>("CP_SFRENABLE");

			// Editable unless the value is SFR_DISABLED or SFR_COMPATIBLE; any other key,
			// including one outside those two, leaves the field editable.
			return (refCP_SFRENABLE.Value.NotEqualsOrdinal(CP_SFRENABLE_Lov.SFR_DISABLED.Key) &&
					refCP_SFRENABLE.Value.NotEqualsOrdinal(CP_SFRENABLE_Lov.SFR_COMPATIBLE.Key));
		}
		#endregion Enhanced Control Channel
		#endregion ReadOnly Editable

		#region ReadOnly Visible
		#region SecondFrequencyReuse
		#region EnhancedChannelSlots
		/// <summary>
		/// Both slots' scan GPS and slot settings are editable except in compatible mode.
		/// </summary>
		[HostNode("Editable", "CP_S1SCHGPSSLTEN")]
		[HostNode("Editable", "CP_S1SCHGPSPRWDRSV")]
		[HostNode("Editable", "CP_S1SCHGPSWDSZ")]
		[HostNode("Editable", "CP_S1SCF")]
		[HostNode("Editable", "CP_S2SCHGPSSLTEN")]
		[HostNode("Editable", "CP_S2SCHGPSPRWDRSV")]
		[HostNode("Editable", "CP_S2SCHGPSWDSZ")]
		[HostNode("Editable", "CP_S2SCF")]
		#region Product Version
		[ProductCPVersion(Product = ProductFamily.Tetra)]
		#endregion Product Version
		public static bool EnhancedChannelSlots_ParRep_Editable(INode self)
		{
			return !self.SfrIsCompatible();
		}
		#endregion EnhancedChannelSlots
		#endregion SecondFrequencyReuse
		#endregion ReadOnly Visible
		#endregion Read Only
	}
}
