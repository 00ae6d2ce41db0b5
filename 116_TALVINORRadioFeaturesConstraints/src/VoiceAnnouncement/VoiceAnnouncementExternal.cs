/*
 * Supplies the boolean predicates that decide, for each voice announcement node named in its
 * HostNode attributes, whether that node is editable, visible and applicable, plus one validity
 * check on the text-to-speech language pack. Each method receives the node being evaluated and
 * reads only the record sets named in its ReferSet attributes. It reads them through
 * FieldsHandlerCreatorExtension field helpers or DeviceRelatedUtil queries, and returns a bool.
 * The class holds no fields, so the methods share no state and need no call order.
 * BluetoothConnect_Edit_Par_R280 and BluetoothConnect_Edit host the same nodes and differ only in
 * their ProductCPVersion attribute, which decides which one governs. The same is true of
 * OneTouchTextMessageSending_Parlgt_Edit and OneTouchTextMessageSending_ParLight_Visible.
 */
namespace TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement
{
	using CommonUtility.PCRVoiceControl;

	using global::BL.Core.Interface;

	using global::TALVINOR.RadioFeatures.Utility;

	using Pritatro.Common.LegacyCustomException;
	using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel;

	using global::TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist;

	using global::TALVINOR.RadioFeatures.Consts;

	/// <summary>
	/// Voice announcement constraints are resided in this class
	/// </summary>
	[ConstraintSettingClass(ConstraintConstants.ConstraintGroupVoiceAnnouncement, ConstraintLevel.PACKAGE)]
	public static class VoiceAnnouncementExternal
	{
		/// <summary>
		/// Both Bluetooth audio routing announcements hang on the Bluetooth feature bit of the
		/// radio identity. When that bit is unchecked, both nodes become read-only, hidden and not
		/// applicable together.
		/// </summary>
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[HostNode(NodeInteraction.Editable, "VA_ROUTEAUDIOTOBLUETOOTH")]
		[HostNode(NodeInteraction.Visible, "VA_ROUTEAUDIOTOBLUETOOTH")]
		[HostNode(NodeInteraction.Applicable, "VA_ROUTEAUDIOTOBLUETOOTH")]
		[HostNode(NodeInteraction.Editable, "VA_ROUTEAUDIOTOSPEAKER")]
		[HostNode(NodeInteraction.Visible, "VA_ROUTEAUDIOTOSPEAKER")]
		[HostNode(NodeInteraction.Applicable, "VA_ROUTEAUDIOTOSPEAKER")]
		public static bool BluetoothRouteAudio_Edit(INode self)
		{
			var radioinfo = FieldsHandlerCreatorExtension.CreateRadioIdentityFields(self, false);
			return radioinfo.BTFeatureBitChecked;
		}
		/// <summary>
		/// Variant tagged with version "12.00.00". It adds a rule that at least one
		/// Bluetooth-related virtual option is enabled, which is why it also refers to the virtual
		/// radio model and virtual options sets.
		/// </summary>
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[ReferSet(NodeNameConstant.Set.NETWORK)]
		[ReferSet(NodeNameConstant.Set.VIRTUALRADIOMODEL)]
		[ReferSet(NodeNameConstant.Set.VIRTUALRADIOOPTIONS)]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHCONNECT")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHCONNECT")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHCONNECT")]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHDISCONNECT")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHDISCONNECT")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHDISCONNECT")]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHDISCOVERABLEON")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHDISCOVERABLEON")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHDISCOVERABLEON")]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHDISCOVERABLEOFF")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHDISCOVERABLEOFF")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHDISCOVERABLEOFF")]
		[ProductCPVersion(Version = "12.00.00", Product = ProductFamily.CPS_ALL)]
		public static bool BluetoothConnect_Edit_Par_R280(INode self)
		{
			IVirtualOptionsFields virtualFields = FieldsHandlerCreatorExtension.CreateVirtualOptionsFields(self);
			// When the network set marks the radio as permanently discoverable, all four connect
			// and discoverable announcements are turned off, whatever the radio's own capability.
			bool constraint = !(FieldsHandlerCreatorExtension.CreateNetworkFields(self).PermanentDiscoverable);
			// The && chain short-circuits, so the radio identity and option flags only matter when
			// the radio is not permanently discoverable. For example: not permanent, BT bit
			// checked, data services option off and audio/programming option on gives true.
			// Unchecking the BT bit alone gives false.
			return constraint && FieldsHandlerCreatorExtension.CreateRadioIdentityFields(self, false).BTFeatureBitChecked &&
				(virtualFields.OptionsDataServicesviaBluetoothEnabled || virtualFields.OptionsBluetoothAudioAndRadioProgrammingEnabled);
		}
		/// <summary>
		/// Same nodes under the "-12.00.00" ProductCPVersion attribute. It applies the same network
		/// and feature-bit rule but has no virtual options check, so only the radios and network
		/// sets are referenced.
		/// </summary>
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[ReferSet(NodeNameConstant.Set.NETWORK)]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHCONNECT")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHCONNECT")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHCONNECT")]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHDISCONNECT")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHDISCONNECT")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHDISCONNECT")]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHDISCOVERABLEON")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHDISCOVERABLEON")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHDISCOVERABLEON")]
		[HostNode(NodeInteraction.Editable, "VA_BLUETOOTHDISCOVERABLEOFF")]
		[HostNode(NodeInteraction.Visible, "VA_BLUETOOTHDISCOVERABLEOFF")]
		[HostNode(NodeInteraction.Applicable, "VA_BLUETOOTHDISCOVERABLEOFF")]
        [ProductCPVersion(Version = "-12.00.00", Product = ProductFamily.CPS_ALL)]
		public static bool BluetoothConnect_Edit(INode self)
		{
			bool constraint = !(FieldsHandlerCreatorExtension.CreateNetworkFields(self).PermanentDiscoverable);
			return constraint && FieldsHandlerCreatorExtension.CreateRadioIdentityFields(self, false).BTFeatureBitChecked;
		}

		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[ReferSet(NodeNameConstant.Set.VIRTUALRADIOMODEL)]
		[HostNode(NodeInteraction.Editable, "VA_ONETOUCHTEXTMESSAGESENDING")]
		[HostNode(NodeInteraction.Visible, "VA_ONETOUCHTEXTMESSAGESENDING")]
		[HostNode(NodeInteraction.Applicable, "VA_ONETOUCHTEXTMESSAGESENDING")]
		public static bool OneTouchTextMessageSending_Parlgt_Edit(INode self)
		{
			// The virtual radio model set is fetched once and passed to both model tests below.
			var virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

			bool isParadise = DeviceRelatedUtil.IsParadiseTierA(virtualRadioModel);

			// Models that are neither Tahiti Plus nor Paradise tier A always pass, even without
			// text messaging capability. Those two families pass only when the radio is
			// text-message capable. For example, a Tahiti Plus radio without text capability
			// yields false.
			return !(DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) || isParadise) || DeviceRelatedUtil.GetTextMsgCapable(self);
		}
        /// <summary>
        /// Parlight product variant for the same node. It depends on text messaging capability
        /// alone, with no model test, so any radio without that capability hides the announcement.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.CPS_PARLIGHT)]
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[HostNode(NodeInteraction.Editable, "VA_ONETOUCHTEXTMESSAGESENDING")]
		[HostNode(NodeInteraction.Visible, "VA_ONETOUCHTEXTMESSAGESENDING")]
		[HostNode(NodeInteraction.Applicable, "VA_ONETOUCHTEXTMESSAGESENDING")]
		public static bool OneTouchTextMessageSending_ParLight_Visible(INode self)
		{

			var textMsgCapable = DeviceRelatedUtil.GetTextMsgCapable(self);

			return textMsgCapable;
		}
		/// <summary>
		/// A single predicate serves all fifteen option board feature announcements. Each of them
		/// follows the FD_OBCPB flag of the radio identity, so they are enabled or disabled as one
		/// group.
		/// </summary>
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE1")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE1")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE1")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE2")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE2")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE2")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE3")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE3")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE3")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE4")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE4")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE4")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE5")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE5")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE5")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE6")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE6")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE6")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE7")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE7")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE7")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE8")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE8")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE8")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE9")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE9")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE9")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE10")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE10")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE10")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE11")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE11")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE11")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE12")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE12")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE12")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE13")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE13")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE13")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE14")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE14")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE14")]
		[HostNode(NodeInteraction.Editable, "VA_OPTIONBOARDFEATURE15")]
		[HostNode(NodeInteraction.Visible, "VA_OPTIONBOARDFEATURE15")]
		[HostNode(NodeInteraction.Applicable, "VA_OPTIONBOARDFEATURE15")]
		public static bool OptionBoardFeature1_Edit(INode self)
		{
			var res = FieldsHandlerCreatorExtension.CreateRadioIdentityFields(self, false);
			return res.FD_OBCPB;
		}
		/// <summary>
		/// The GPS on and GPS off announcements are both gated by the GPS capability that
		/// DeviceRelatedUtil reports for this radio.
		/// </summary>
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[HostNode(NodeInteraction.Editable, "VA_GPSON")]
		[HostNode(NodeInteraction.Visible, "VA_GPSON")]
		[HostNode(NodeInteraction.Applicable, "VA_GPSON")]
		[HostNode(NodeInteraction.Editable, "VA_GPSOFF")]
		[HostNode(NodeInteraction.Visible, "VA_GPSOFF")]
		[HostNode(NodeInteraction.Applicable, "VA_GPSOFF")]
		public static bool GPSOn_Edit(INode self)
		{
			var gpsCapable = DeviceRelatedUtil.GetGPSCapable(self, false, false);

			return gpsCapable;
		}
		/// <summary>
		/// All five Wi-Fi announcements (on, off, enabled, disabled, connected) are gated by the
		/// radio's Wi-Fi capability. This method is tagged with ProductCPVersion "11.00.00".
		/// </summary>
		[ReferSet(NodeNameConstant.Set.RADIOS)]
		[HostNode(NodeInteraction.Editable, "VA_WIFION")]
		[HostNode(NodeInteraction.Visible, "VA_WIFION")]
		[HostNode(NodeInteraction.Applicable, "VA_WIFION")]
        [HostNode(NodeInteraction.Editable, "VA_WIFIOFF")]
        [HostNode(NodeInteraction.Visible, "VA_WIFIOFF")]
        [HostNode(NodeInteraction.Applicable, "VA_WIFIOFF")]
		[HostNode(NodeInteraction.Editable, "VA_WIFIENABLED")]
		[HostNode(NodeInteraction.Visible, "VA_WIFIENABLED")]
		[HostNode(NodeInteraction.Applicable, "VA_WIFIENABLED")]
		[HostNode(NodeInteraction.Editable, "VA_WIFIDISABLED")]
		[HostNode(NodeInteraction.Visible, "VA_WIFIDISABLED")]
		[HostNode(NodeInteraction.Applicable, "VA_WIFIDISABLED")]
		[HostNode(NodeInteraction.Editable, "VA_WIFICONNECTED")]
		[HostNode(NodeInteraction.Visible, "VA_WIFICONNECTED")]
		[HostNode(NodeInteraction.Applicable, "VA_WIFICONNECTED")]
		[ProductCPVersion(Version = "11.00.00", Product = ProductFamily.CPS_ALL)]
		public static bool VAWifi_Edit(INode self)
		{
			var wifiCapable = DeviceRelatedUtil.GetWiFiCapable(self);

			return wifiCapable;
		}

		/// <summary>
		/// Validity check on the TTS language pack string field. The pack is rejected only when
		/// voice control is active and the chosen pack is neither supported by voice control nor
		/// the NONE entry.
		/// </summary>
		[HostNode(NodeInteraction.Valid, "VAC_TTSLANGPACK")]
		[ReferSet(NodeNameConstant.Set.VOICEANNOUNCEMENT)]
		public static bool TTS_Valid_ShouldReturn_False_WhenTTSPackLanguageNotSupportedByVoiceControl(INode self)
		{
			// Only the first record of the top-level voice announcement set is consulted for the
			// voice control priority.
			var voiceFeaturesNode = self.GetRecSetOfTopLevel(NodeNameConstant.Set.VOICEANNOUNCEMENT)[0];
				
			var voiceControlNode = voiceFeaturesNode.GetChildNotNull<IListField>("RC_VOICECONTROLPRIORITY");

			// The hosted node is read as a string field, because the language pack selection is
			// stored as its key.
			var cast = self.Cast<IStrField>();
			// When voice control priority equals the DISABLED key, every language pack value is
			// accepted and the support check is skipped.
			if (voiceControlNode.Value != RC_VOICECONTROLPRIORITY_Lov.DISABLED.Key)
			{
				string value = cast.Value;
				// Supported languages fall through to return true. Only unsupported values reach
				// the NONE test.
				if (!PCRVoiceControlUtility.IsTTSPackInVoiceControlSupportedLanguage(value))
				{
					// The NONE key is exempt, so leaving the pack unselected stays valid even
					// while voice control is enabled.
					if (VAC_TTSLANGPACK_Lov.NONE.Key != value)
					{
						// Reports the specific CPS error code on this node before returning false,
						// so the failure carries a reason and not only a false result.
						self.SendInvalidError(CPSErrorCodes.TTS_LANGPACK_NOT_SUPPORTED_BY_VOICECONTROL);

						return false;
					}
				}
			}
			// Reached when voice control is disabled, when the pack is in a
			// voice-control-supported language, or when the pack is NONE.
			return true;
		}
	}
}
