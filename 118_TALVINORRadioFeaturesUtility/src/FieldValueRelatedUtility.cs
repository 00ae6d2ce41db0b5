/*
 * Reads and checks radio configuration records. It covers zone types and zone contents, call types
 * built from call-type and route-type list fields, whether a conventional channel's Tx and Rx
 * settings agree, whether a radio is a satellite receiver, welcome-bitmap classification,
 * language-pack support, and ASCII checks on string fields. Each method reads fields from the
 * INode or IRecord it is given, or from top-level record sets reached through it. Calls keep no
 * state between them except the static compiled ASCII pattern and the seed generator. Several
 * methods take an optional channel-type or device helper and build a default one when null is
 * passed, so callers can supply their own. The ASCII checks report a failure twice: they return
 * false and they also send an invalid-value error on the node.
 */
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.Utility
{
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	using BL.Compile.Interface;
	using BL.Core.Interface;

	using CommonUtility;

	using Pritatro.Common.LegacyCustomException;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	using TALVINOR.RadioFeatures.Consts;

	/// <summary>
	/// 能与RadioFeatures中其他部分松耦合的工具方法
	/// </summary>
	internal class FieldValueRelatedUtility : IFieldValueRelatedUtility
	{
		/// <summary>
		/// Matches a non-empty string made only of printable ASCII, from space (0x20) to tilde
		/// (0x7E). It is compiled once and shared by both ASCII checks. For example "Ab 1~"
		/// matches, while a tab or "é" does not.
		/// </summary>
		private static readonly Regex _regAscii = new Regex("^[ -~]+$", RegexOptions.Compiled | RegexOptions.Singleline);
		
		/// <summary>
		/// Shared seed source. GenerateRandomString draws one number from it per call to seed a new
		/// Random, so each call gets its own generator.
		/// </summary>
		private static readonly Random _random = new Random();

		#region 在ValueInfo.xml中使用到的方法

		/// <summary>
		/// 获取区域中直接对应的个性的记录。
		/// </summary>
		/// <param name="zoneItem">区域中的一个个性条目</param>
		/// <returns>个性记录。如果条目未被选择过，则返回null。</returns>
		public IRecord GetReferPerosnalityOfZoneItem(IRecord zoneItem)
		{
			// IsValuePrepend is tested before SelRecord is read, so an unselected item gives null
			// whatever SelRecord holds.
			var zpPersit = zoneItem.GetFieldNotNull<IRefField>(DB_Const.ZpPersit);
			return zpPersit.IsValuePrepend ? null : zpPersit.SelRecord;
		}

		/// <summary>
		/// 从联系人信息中获取名称到主叫ID
		/// </summary>
		/// <param name="callname">主叫ID</param>
		public void SetContactName2CallNameField(INode callname)
		{
			// The call-name field must sit exactly three levels below a record that holds
			// ContactName, and the name overwrites the field's current value. If that ancestor is
			// not an IRecord, the as-cast yields null and the call throws NullReferenceException.
			// The same happens if callname is not an IStrField.
			var contactname = ((callname.Parent.Parent.Parent as IRecord)
				.GetFieldNotNull<IStrField>(DB_Const.ContactName));
			(callname as IStrField).Value = contactname.Value;
		}

		public bool IsZoneAChannelPool(IRecord zone)
		{
			// Compares the list field's string Key, whereas the ICPRecord overload below compares
			// the numeric Value.
			string zoneType = zone.GetFieldNotNull<IListField>(DB_Const.ZpZonetype).Value;
			return zoneType == ZP_ZONETYPE_Lov.CHANNELPOOL.Key;
		}

		public bool IsZoneAChannelPool(ICPRecord cpRecord)
		{
			// An ICPRecord with no zone-type entry counts as not a channel pool instead of
			// throwing.
			var cpField = cpRecord[DB_Const.ZpZonetype];

			if (cpField == null)
			{
				return false;
			}

			// The stored value is converted with the invariant culture, so the result does not
			// depend on the machine's regional settings. It is then matched against the numeric
			// Value of the channel-pool list entry.
			var value = Convert.ToInt32(cpField.CPValue, NumberFormatInfo.InvariantInfo);

			return value == ZP_ZONETYPE_Lov.CHANNELPOOL.Value;
		}

		public bool IsZoneACBZone(INode zone)
		{
			// Any other zone-type key, including normal or channel pool, returns false.
			string zoneType = zone.GetFieldNotNull<IListField>(DB_Const.ZpZonetype).Value;
			return zoneType == ZP_ZONETYPE_Lov.CBZONE.Key;
		}

		public bool IsZoneANormalZone(INode zone)
		{
			// MatrixParadiseNoCapacityPlusDataVoiceCheck uses this to decide which personality
			// types a normal zone reports.
			string zoneType = zone.GetFieldNotNull<IListField>(DB_Const.ZpZonetype).Value;
			return zoneType == ZP_ZONETYPE_Lov.NORMAL.Key;
		}

		/// <summary>
		/// 检测区域是否包含数字管理型通道
		/// </summary>
		/// <param name="zone">待检测的区域</param>
		/// <returns>布尔值，是否包含数字管理型通道</returns>
		public bool ZoneContainsDMMChannel(IRecord zone)
		{
			// Walks the zone items in order and stops at the first one whose selected personality
			// is a DMM channel. An empty zone returns false.
			foreach (var zoneItem in zone.GetChildNotNull<IRecSet>(DB_Const.ZoneItems))
			{
				// An item with no personality selected gives a null SelRecord, which the check
				// below skips instead of dereferencing.
				var personalityRecord = zoneItem.GetChildNotNull<IRefField>(DB_Const.ZpPersit).SelRecord;

				if (personalityRecord != null && personalityRecord.IsDmmChannel())
				{
					return true;
				}
			}

			return false;
		}

		public INode GetCallFromGlobalContact(IRecord record, string callType)
		{
			INode call = null;
			IRecSet callRecSet = record.GetChildNotNull<IRecSet>(callType);

			// Only the first record of the named set is returned. An empty set leaves call as
			// null.
			if (callRecSet != null && callRecSet.Any())
			{
				call = callRecSet[0];
			}

			return call;
		}

		/// <summary>
		/// PDT DT, CAPPLUS UCL和CAPPLUS Text Message共用的计协类型
		/// </summary>
		/// <param name="node">用来获取计协类型的节点的信息</param>
		/// <param name="callTypeField">计协字段名（"CallType”或"CP_CALLTYPE"）</param>
		/// <param name="routeTypeField">路由类型字段名（"RouteType”或"CP_ROUTETYPE"）</param>
		/// <returns>Call type</returns>
		public DigitalOrCapacityPlusCallTypes GetDigitalOrCapacityPlusCallType(INode node, string callTypeField,
			string routeTypeField)
		{
			// None is the result whenever the call-type key matches no branch. The private and
			// group helpers also pass it back unchanged when the route type is not recognised.
			var callType = DigitalOrCapacityPlusCallTypes.None;
			var callTypeFieldInstance = node.GetFieldNotNull<IListField>(callTypeField);
			var routeTypeFieldInstance = node.GetFieldNotNull<IListField>(routeTypeField);

			// Each branch accepts the key from either the DU list or the CAPPLUSUCL list, so one
			// method serves both record kinds named by callTypeField. Example: call type PRIVCALL
			// with route OPTIONBOARD gives Private_OB.
			if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.PRIVCALL.Key ||
				callTypeFieldInstance.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key)
			{
				callType = GetDigitalOrCapacityPlusCallTypePrivateCall(callType, routeTypeFieldInstance);
			}
			else if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.GRPCALL.Key ||
				callTypeFieldInstance.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key)
			{
				callType = GetDigitalOrCapacityPlusCallTypeGroupCall(callType, routeTypeFieldInstance);
			}
			else if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key ||
				callTypeFieldInstance.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
			{
				callType = DigitalOrCapacityPlusCallTypes.AllSys;
			}
			else if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.DISPATCHER.Key ||
				callTypeFieldInstance.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDISPATCHER.Key)
			{
				callType = DigitalOrCapacityPlusCallTypes.Dispatch;
			}
			else if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.PC.Key ||
				callTypeFieldInstance.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key)
			{
				callType = DigitalOrCapacityPlusCallTypes.PC;
			}
			else if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.SITECALL.Key)
			{
				callType = DigitalOrCapacityPlusCallTypes.Site_All_Call;
			}
			else if (callTypeFieldInstance.Value == DU_CALLTYPE_Lov.MULTISITECALL.Key)
			{
				callType = DigitalOrCapacityPlusCallTypes.Multi_Site_Call;
			}

			return callType;
		}

		/// <summary>
		/// Get Call Type for Group Call
		/// </summary>
		/// <param name="type">初始化的计协</param>
		/// <param name="routeType">路由类型</param>
		/// <returns>新的计协</returns>
		private static DigitalOrCapacityPlusCallTypes GetDigitalOrCapacityPlusCallTypeGroupCall(
			DigitalOrCapacityPlusCallTypes type, IListField routeType)
		{
			// Route keys from either list map to the same group variants. Broadcast is reachable
			// only through the DU route list, and an unmatched route returns the incoming type
			// unchanged.
			if (routeType.Value == DU_ROUTETYPE_Lov.REGULAR.Key ||
				routeType.Value == CAPPLUSUCL_ROUTETYPE_Lov.REGULAR.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.Group;
			}
			else if (routeType.Value == DU_ROUTETYPE_Lov.OPTIONBOARD.Key ||
				routeType.Value == CAPPLUSUCL_ROUTETYPE_Lov.OPTIONBOARD.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.Group_OB;
			}
			else if (routeType.Value == DU_ROUTETYPE_Lov.NONIP_PERIPHERAL.Key ||
				routeType.Value == CAPPLUSUCL_ROUTETYPE_Lov.NONIP_PERIPHERAL.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.Group_NonIP;
			}
			else if (routeType.Value == DU_ROUTETYPE_Lov.BROADCAST.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.BroadCast;
			}

			return type;
		}

		/// <summary>
		/// Get Call Type for Private Call
		/// </summary>
		/// <param name="type">初始化的计协</param>
		/// <param name="routeType">路由类型</param>
		/// <returns>新的计协</returns>
		private static DigitalOrCapacityPlusCallTypes GetDigitalOrCapacityPlusCallTypePrivateCall(
			DigitalOrCapacityPlusCallTypes type, IListField routeType)
		{
			// Same mapping as the group helper but without a broadcast case. A broadcast route on
			// a private call therefore returns the incoming type, which is None when called from
			// GetDigitalOrCapacityPlusCallType.
			if (routeType.Value == DU_ROUTETYPE_Lov.REGULAR.Key ||
				routeType.Value == CAPPLUSUCL_ROUTETYPE_Lov.REGULAR.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.Private;
			}
			else if (routeType.Value == DU_ROUTETYPE_Lov.OPTIONBOARD.Key ||
				routeType.Value == CAPPLUSUCL_ROUTETYPE_Lov.OPTIONBOARD.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.Private_OB;
			}
			else if (routeType.Value == DU_ROUTETYPE_Lov.NONIP_PERIPHERAL.Key ||
				routeType.Value == CAPPLUSUCL_ROUTETYPE_Lov.NONIP_PERIPHERAL.Key)
			{
				type = DigitalOrCapacityPlusCallTypes.Private_NonIP;
			}

			return type;
		}

		/// <summary>
		/// 是否是RxOnly
		/// </summary>
		/// <param name="conventionalPersonality">The conventional persionality receord</param>
		/// <returns>True: is RxOnly; False: is not.</returns>
		public bool IsRxOnly(INode conventionalPersonality)
		{
			// The record must carry the Rx-only flag field; its value is returned as is.
			var bitRxOnly = conventionalPersonality.GetFieldNotNull<IBoolField>(DB_Const.CpRxonlyen);
			return bitRxOnly.Value;
		}

		public string GetSignalingType(INode conventionalPersonality, IChannelTypeComparison channelTypeComparison = null)
		{
			// A new default comparison object is built when the caller passes none. The other
			// methods with this optional argument do the same.
			channelTypeComparison = channelTypeComparison ?? new ChannelTypeComparison();

			var channelType = channelTypeComparison.GetChannelType(conventionalPersonality as IRecord);
			var signalingType = string.Empty;
			// Analog channels report the name of the set referenced by the Tx signalling-system
			// field. Every other channel type reports the set referenced by the emergency-system
			// field. Both branches assign, so String.Empty is only a starting value.
			if (channelTypeComparison.IsAnalogChannel(channelType))
			{
				var txSignalingSystem = conventionalPersonality.GetFieldNotNull<IRefField>(DB_Const.CpTxsigsysit);
				signalingType = txSignalingSystem.GetRefSetNameOfRefField();
			}
			else
			{
				var emergenceSystem = conventionalPersonality.GetFieldNotNull<IRefField>(DB_Const.CpEmsysit);
				signalingType = emergenceSystem.GetRefSetNameOfRefField();
			}

			return signalingType;
		}

		#endregion

		#region 在RadioFeatures.tbs或UI界面中使用到的方法
		public bool IsTxRxFieldsMatched_ParMat(INode field, IChannelTypeComparison channelTypeComparison = null)
		{
			channelTypeComparison = channelTypeComparison ?? new ChannelTypeComparison();

			// The node is cast to IField for the channel-type lookup. The Tx/Rx fields are then
			// reached as its siblings, so it must be a field of the personality record.
			var channelField = field as IField;

			// Get Channel Type
			var channelType = channelTypeComparison.GetChannelType(channelField);
			// Only analog conventional, Select5 and digital conventional channels are accepted.
			// Any other type throws a LegacyCommonException carrying WrongOperation and the type
			// name, rather than returning false.
			if (!channelTypeComparison.IsApplicable(
				channelType, ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv))
			{
				throw new LegacyCommonException(
					CommonErrorCode.WrongOperation,
					string.Format(CultureInfo.InvariantCulture, "Don't support this type of channel: {0}", channelType));
			}

			return IsTxRxFieldsMatched(field, channelType);
		}

		/// <summary>
		/// The Tx/Rx comparisons shared by the ParMat and Phoenix forms. A frequency mismatch
		/// already fails the match, so the per-field checks are evaluated only when the frequencies
		/// agree.
		/// </summary>
		private static bool IsTxRxFieldsMatched(INode field, string channelType)
		{
			// After the frequency test, the helpers run left to right and stop at the first
			// mismatch. Each helper returns true outright for the DGTLCONV6PT25 personality type,
			// so only the frequencies decide for that type.
			var rxFreq = field.GetSiblingNotNull<IDecimalField>(DB_Const.CpRxfreq);

			return field.GetSiblingNotNull<IDecimalField>(DB_Const.CpTxfreq).Value == rxFreq.Value &&
				IsTxRxFieldsMatched_SquelchType(field, channelType) &&
				IsTxRxFieldsMatched_DPLCode_Octal_CP_RXDPLCD(field, channelType) &&
				IsTxRxFieldsMatched_DPLInvert(field, channelType) &&
				IsTxRxFieldsMatched_TPLFrequency_Hz_CP_RXTPLFREQ(field, channelType) &&
				IsTxRxFieldsMatched_TPLCode(field, channelType) &&
				IsTxRxFieldsMatched_SignalingSystem(field, channelType);
		}

		/// <summary>
		/// The Phoenix form of IsTxRxFieldsMatched_ParMat: the same Tx/Rx comparisons for a channel
		/// of any type (nothing shows a Phoenix list of types to refuse).
		/// </summary>
		public bool IsTxRxFieldsMatched_Pho(INode field, IChannelTypeComparison channelTypeComparison = null)
		{
			channelTypeComparison = channelTypeComparison ?? new ChannelTypeComparison();
			// No channel type is refused here, so any type reaching this point is compared with
			// the same helpers.
			var channelType = channelTypeComparison.GetChannelType(field as IField);

			return IsTxRxFieldsMatched(field, channelType);
		}

		private static bool IsTxRxFieldsMatched_SquelchType(INode field, string channelType)
		{
			// The squelch types must be equal unless the channel is of the DGTLCONV6PT25 type,
			// which skips the comparison.
			var rxSqChType = field.GetSiblingNotNull<IListField>("CP_XSQCHTY");
			var txSqChType = field.GetSiblingNotNull<IListField>(DB_Const.CpTxsqchty);

			return channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || rxSqChType.Value == txSqChType.Value;
		}

		private static bool IsTxRxFieldsMatched_DPLCode_Octal_CP_RXDPLCD(INode field, string channelType)
		{
			// DPL codes are compared as strings, so they must match character for character.
			var rxDSelCodeOct = field.GetSiblingNotNull<IStrField>(DB_Const.CpRxdplcd);
			var txDSelCodeOct = field.GetSiblingNotNull<IStrField>(DB_Const.CpTxtdplcd);

			return channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || rxDSelCodeOct.Value == txDSelCodeOct.Value;
		}

		private static bool IsTxRxFieldsMatched_DPLInvert(INode field, string channelType)
		{
			var rxDSelCodeInvert = field.GetSiblingNotNull<IBoolField>(DB_Const.CpRxdplinv);
			var txDSelCodeInvert = field.GetSiblingNotNull<IBoolField>(DB_Const.CpTxdplinv);

			return channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || rxDSelCodeInvert.Value == txDSelCodeInvert.Value;
		}

		private static bool IsTxRxFieldsMatched_TPLFrequency_Hz_CP_RXTPLFREQ(INode field, string channelType)
		{
			// Tone frequencies are compared as decimal values, so 0 and 0.0 count as equal.
			var rxTSelFreq = field.GetSiblingNotNull<IDecimalField>(DB_Const.CpRxtplfreq);
			var txTSelFreq = field.GetSiblingNotNull<IDecimalField>(DB_Const.CpTxttplfreq);

			return channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || txTSelFreq.Value == rxTSelFreq.Value;
		}

		private static bool IsTxRxFieldsMatched_TPLCode(INode field, string channelType)
		{
			// TPL codes are compared by list key.
			var rxTPLCode = field.GetSiblingNotNull<IListField>(DB_Const.CpRxtplcode);
			var txTPLCode = field.GetSiblingNotNull<IListField>(DB_Const.CpTxtplcode);

			return channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || rxTPLCode.Value == txTPLCode.Value;
		}

		private static bool IsTxRxFieldsMatched_SignalingSystem(INode field, string channelType)
		{
			// Signalling systems are compared by the value of the reference fields. Select5
			// channels skip this check as well as DGTLCONV6PT25 channels.
			var rxSigSys = field.GetSiblingNotNull<IRefField>(DB_Const.CpTxsigsysit);
			var txSigSys = field.GetSiblingNotNull<IRefField>(DB_Const.CpRxsigsysit);

			return channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || channelType == CP_PERSTYPE_Lov.SELECT5.Key || rxSigSys.Value == txSigSys.Value;
		}

		public bool IsSatelliteReceiver(INode self, IDeviceRelatedUtility deviceRelatedUtility = null)
		{
			deviceRelatedUtility = deviceRelatedUtility ?? new DeviceRelatedUtility();

			bool result = false;
			// The voting mode comes from the first general-settings record, and the model from the
			// first virtual-radio-model record.
			var mode = self.GetFirstRecordOfTopLevel(DB_Const.TopGeneralsettings).
				GetFieldNotNull<IListField>(DB_Const.BrVotingmode);
			var virtualRadioModel = self.GetFirstRecordOfTopLevel(DB_Const.TopVirtualradiomodel);
			var bandit = deviceRelatedUtility.IsBandit(virtualRadioModel);
			var repeater = deviceRelatedUtility.IsRepeater(virtualRadioModel);

			// The Bandit test comes first, so a model that passes both device tests follows the
			// Bandit rule. Under that rule, either the analog or the digital satellite-receiver
			// mode counts.
			if (bandit)
			{
				if (mode.Value == (BR_VOTINGMODE_Lov.ANALOG_SATELLITE_RECEIVER.Key) ||
				mode.Value == (BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key))
				{
					result = true;
				}

				return result;
			}
			// A repeater counts only in digital satellite-receiver mode. A model that is neither
			// Bandit nor repeater returns false.
			if (repeater)
			{

				if (mode.Value == (BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key))
				{
					result = true;
				}

				return result;
			}
			return result;
		}

		public bool ValidateSatelliteReceiver(INode self, IChannelTypeComparison channelTypeComparison = null)
		{
			channelTypeComparison = channelTypeComparison ?? new ChannelTypeComparison();

			// The three feature flags are read once from the first options record and reused for
			// every personality.
			var options = self.GetFirstRecordOfTopLevel(DB_Const.TopVirtualradiooptions);
			var ipscCfs = options.GetFieldNotNull<IBoolField>(DB_Const.OptionsCfsIpsitecon).Value;
			var capPlusCfs = options.GetFieldNotNull<IBoolField>(DB_Const.OptionsCfsCapplus).Value;
			var lcpCfs = options.GetFieldNotNull<IBoolField>(DB_Const.OptionsCfsLcp).Value;

			// Each conventional personality is handled by the first helper that recognises its
			// type. In each tuple, Item1 means "this type is mine" and Item2 means "allowed", and
			// one disallowed channel fails the whole check at once. Example: a digital channel
			// whose multi-site link is not NONE, while ipscCfs is false, gets (true, false) and
			// the method returns false.
			foreach (var cnv in self.GetRecSetOfTopLevel(DB_Const.TopConventionalpersonality))
			{
				var channelType = channelTypeComparison.GetChannelType(cnv);
				var digitalResult = ValidateSatelliteReceiverDigital(cnv, channelType, channelTypeComparison, ipscCfs);
				if (!digitalResult.Item2)
				{
					return false;
				}

				if (digitalResult.Item1)
				{
					continue;
				}

				var capacityResult = ValidateSatelliteReceiverCapacity(channelType, channelTypeComparison, capPlusCfs);
				if (!capacityResult.Item2)
				{
					return false;
				}

				if (capacityResult.Item1)
				{
					continue;
				}

				var linkedCapacityResult = ValidateSatelliteReceiverLinkedCapacity(channelType, channelTypeComparison, lcpCfs);
				if (!linkedCapacityResult.Item2)
				{
					return false;
				}
			}

			// An empty personality set, or one with only types no helper recognises, passes.
			return true;
		}

		private static Tuple<bool, bool> ValidateSatelliteReceiverDigital(IRecord cnv,
			string channelType, IChannelTypeComparison channelTypeComparison, bool ipscCfs)
		{
			if (channelTypeComparison.IsDigitalChannel(channelType))
			{
				if (!ipscCfs)
				{
					// With ipscCfs off, a digital channel is rejected only when its multi-site
					// link list holds a key other than NONE.
					var multiSiteLinkEnabled = cnv.GetFieldNotNull<IListField>("CP_MLTSTSLTEN").Value;

					if (multiSiteLinkEnabled != CP_MLTSTSLTEN_Lov.NONE.Key)
					{
						return new Tuple<bool, bool>(true, false);
					}
				}
				return new Tuple<bool, bool>(true, true);
			}

			return new Tuple<bool, bool>(false, true);
		}

		private static Tuple<bool, bool> ValidateSatelliteReceiverCapacity(string channelType,
			IChannelTypeComparison channelTypeComparison, bool capPlusCfs)
		{
			// CpcVoice and CpcData channels need capPlusCfs. The linked helper below applies the
			// same rule to LcpVoice and LcpData with lcpCfs.
			if (channelTypeComparison.IsApplicable(
				channelType, ChannelTypes.CpcVoice | ChannelTypes.CpcData))
			{
				if (!capPlusCfs)
				{
					return new Tuple<bool, bool>(true, false);
				}
				return new Tuple<bool, bool>(true, true);
			}

			return new Tuple<bool, bool>(false, true);
		}

		private static Tuple<bool, bool> ValidateSatelliteReceiverLinkedCapacity(string channelType,
			IChannelTypeComparison channelTypeComparison, bool lcpCfs)
		{
			if (channelTypeComparison.IsApplicable(
				channelType, ChannelTypes.LcpVoice | ChannelTypes.LcpData))
			{
				if (!lcpCfs)
				{
					return new Tuple<bool, bool>(true, false);
				}

				return new Tuple<bool, bool>(true, true);
			}

			return new Tuple<bool, bool>(false, true);
		}

		public IField GetDeviceInfoFieldFromRadioRecord(IRecord radio, string deviceField)
		{
			// A null radio, or a DeviceInfo set that is missing or empty, gives null. Otherwise
			// the field is looked up on the first device record.
			if (radio != null)
			{
				var rs = radio.GetRecSetFromSelf(DB_Const.DeviceInfo);

				if (rs != null && rs.TotalNum > 0)
				{
					return rs[0].GetField(deviceField);
				}
			}

			return null;
		}

		public IList<string> MatrixParadiseNoCapacityPlusDataVoiceCheck(IRecord zoneRec, string chckType)
		{
			// Returns the personality-type keys tied to the zone's type, but only when that type
			// equals chckType; otherwise the list is empty. Example: a normal zone checked with
			// NORMAL gives the four CAPPLUS and LINKEDCAPPLUS conventional keys, while the same
			// zone checked with CHANNELPOOL gives an empty list.
			var lst = new List<string>();
			if (this.IsZoneANormalZone(zoneRec))
			{
				if (chckType == ZP_ZONETYPE_Lov.NORMAL.Key)
				{
					lst.Add(CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key);
					lst.Add(CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key);
					lst.Add(CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key);
					lst.Add(CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key);
				}
			}
			if (this.IsZoneAChannelPool(zoneRec))
			{
				if (chckType == ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
				{
					lst.Add(CP_PERSTYPE_Lov.DMM.Key);
					lst.Add(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key);
					lst.Add(CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key);
					lst.Add(CP_PERSTYPE_Lov.DMR3TRUNKING.Key);
				}
			}

			return lst;
		}
		#endregion
		#region 在RadioFeatures.tbs中使用到的方法

		/// <summary>
		/// 获取Welcome样式数据
		/// </summary>
		/// <param name="str64Base">图片Base64编码字符串</param>
		public string GetWelcomeBitmapModelType(string str64Base)
		{
			// ImageModel starts as NONE, and that is what is returned when no string is given.
			WelcomeBitmap.WelcomeBitmapStruct imageDataMatch = new WelcomeBitmap.WelcomeBitmapStruct()
			{
				ImageModel = WelcomeBitmap.ImageModelTypes.NONE
			};
			// A null or empty string yields "NONE" without any decoding. Malformed Base64 makes
			// FromBase64String throw a FormatException.
			if (!string.IsNullOrEmpty(str64Base))
			{
				byte[] srcData = Convert.FromBase64String(str64Base);
				CustomBitmap customBitmap = new CustomBitmap();
				CustomBitmap.BitmapStruct bStruct = new CustomBitmap.BitmapStruct();
				// ProcessBMP fills bStruct from the decoded bytes. When it reports failure,
				// matching runs with zero depth, palette size and dimensions instead of reading
				// the struct.
				bool isBitmapProcessed = customBitmap.ProcessBMP(ref bStruct, srcData);
				if (!isBitmapProcessed)
				{
					WelcomeBitmap.ImageMatchRadioModel(0, 0, 0, 0, ref imageDataMatch);
				}
				else
				{
					WelcomeBitmap.ImageMatchRadioModel(bStruct.Header.BitsPerPixel, bStruct.Palette.
						Palette.Length, bStruct.Header.Width, bStruct.Header.Height, ref imageDataMatch);
				}
			}

			// The name of the enum member is returned, for example "NONE".
			return imageDataMatch.ImageModel.ToString();
		}


		/// <summary>
		/// 是否支持指定语言
		/// 
		/// Select one of the production specific English (for ASTRO) or English (for MOTOTRBO), then Generate. The generated file 
		/// can only be written into device correctly to and read correctly from the devices that support the specific language. 
		/// To using the file generated by one specific English to devices that require the other specific English, 
		/// you need to use Common CPS to re-generate the file for the selected device.(CPSDEV-18479)
		/// </summary>
		/// <param name="languagePackId">language id</param>
		/// <param name="productFamily">the type of product.</param>
		/// <param name="virtualModelRecord">The device model</param>
		/// <param name="deviceRelatedUtility">the helper class for device</param>
		/// <returns>result of language support </returns>
		public bool IsLanguagePackSupport(string languagePackId, ProductFamily productFamily, 
			IRecord virtualModelRecord, IDeviceRelatedUtility deviceRelatedUtility = null)
		{
			deviceRelatedUtility = deviceRelatedUtility ?? new DeviceRelatedUtility();

			// Only the exact, case-sensitive id "en-us" can be refused; any other id, including
			// "EN-US", returns true. It is refused for one product family outright. For the other
			// family it is refused only when a model record is given and passes IsTahitiPlus, so a
			// null record is accepted.
			if (languagePackId == "en-us")
			{
				if (productFamily == ProductFamily.ASTRO || 
					(productFamily == ProductFamily.MOTOTRBO && virtualModelRecord != null && 
					deviceRelatedUtility.IsTahitiPlus(virtualModelRecord)))
				{
					return false;
				}
			}

			return true;
		}

		#endregion

		/// <summary>
		/// 根据 80000368620 需求：eCall Enable和Roaming Enable只适用于Multisite（全连接），不适用于Single site GPS location service
		/// </summary>
		/// <param name="linkType">网络类型</param>
		/// <returns> true: single site, false: other</returns>
		public bool IsSingleSiteLinkType(IListField linkType)
		{
			// Only the single-site key returns true; every other repeater-type key returns false.
			return linkType.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key;
		}

		/// <summary>
		/// 获取Mixed Network Interface Server状态
		/// </summary>
		/// <param name="self">Node</param>
		/// <returns>DMR3SYS_MNISENABLE</returns>
		public bool MNISEnable(INode self)
		{
			// Only the first MNIS system record is read. An empty set returns false without
			// reading the flag.
			var mnisSystems = self.GetRecSetOfTopLevel(DB_Const.TopMnissystem);

			if (mnisSystems.Any() &&
				mnisSystems[0].GetFieldNotNull<IBoolField>(DB_Const.Dmr3SysMnisenable).Value)
			{
				return true;
			}

			return false;
		}

		public bool ValidateAsciiField(INode self, bool validateNonEditableField)
		{
			// A node that is not a string field passes without any check.
			var strField = self as IStrField;
			if (strField == null)
			{
				return true;
			}

			if (NeedValidateField(strField, validateNonEditableField) && !IsAcceptableAsciiString(strField.Value))
			{
				// The error is sent on the node before returning false, so callers see both the
				// result and the UI error.
				self.SendInvalidError(ErrorDefines.RadioFeaturesInvalidAscii);
				return false;
			}
			return true;
		}

		public bool ValidateAsciiPassword(INode self, bool validateNonEditableField)
		{
			var strField = self as IStrField;
			if (strField == null)
			{
				return true;
			}

			// Same flow as ValidateAsciiField, but with the password rule, which also accepts the
			// literal "∅".
			if (NeedValidateField(strField, validateNonEditableField) && !IsAcceptableAsciiPassword(strField.Value))
			{
				self.SendInvalidError(ErrorDefines.RadioFeaturesInvalidAscii);
				return false;
			}
			return true;
		}

		private static bool NeedValidateField(IStrField field, bool validateNonEditableField)
		{
			var needValidateField = true;

			// When forced, every string field is checked. Otherwise only fields that are currently
			// visible and editable are checked.
			if (validateNonEditableField)
			{
				needValidateField = true;
			}
			else
			{
				var visible = false;
				// If reading UIVisible or Editable throws, the field is treated as hidden and
				// skipped instead of failing validation.
				try
				{
					visible = field.UIVisible && field.Editable;
				}
				catch (Exception)
				{
					visible = false;
				}

				needValidateField = visible;
			}
			return needValidateField;
		}

		public bool IsAcceptableAsciiString(string content)
		{
			// Null and empty strings are accepted here because the pattern needs at least one
			// character.
			return string.IsNullOrEmpty(content) || _regAscii.IsMatch(content);
		}

		public bool IsAcceptableAsciiPassword(string content)
		{
			// The exact one-character string "∅" is also accepted. It lies outside printable
			// ASCII, so the pattern alone would reject it.
			return string.IsNullOrEmpty(content) || _regAscii.IsMatch(content) || content == "∅";
		}

		public string GenerateRandomString(int startCode, int endCode, int maxLength)
		{
			// Bad arguments return an empty string instead of throwing: maxLength below 1, a
			// negative startCode, or startCode above endCode.
			if (maxLength < 1 || startCode < 0 || startCode > endCode)
			{
				return string.Empty;
			}

			var random = new Random(_random.Next());
			var rsLength = maxLength + 1;
			// The length runs from maxLength/2 (integer division) up to maxLength, because Next's
			// upper bound is exclusive. Example: maxLength 10 gives rsLength 11 and a length of 5
			// to 10, and maxLength 1 gives exactly 1.
			var length = random.Next(rsLength / 2, rsLength);

			var content = new char[length];
			for (int charIndex = 0; charIndex < length; ++charIndex)
			{
				// The bound endCode + 1 makes endCode itself reachable, so every code from
				// startCode to endCode can appear, each cast to char.
				content[charIndex] = (char)random.Next(startCode, endCode + 1);
			}

			return new string(content);
		}
	}
}
