using System;
using System.Collections.Generic;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
	public static partial class ConventionalPersonality_External
	{
		/// <summary>
		///Frequency MHz(Rx) Range function
		/// </summary>
		internal static decimal[][] Utility_Frequency_MHz_Range(INode self, bool bRx)
		{
			// Assumes the VirtualRadioModel set always has a first record; an empty set fails here
			// before any range is built.
			IRecord radioRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
			bool bPatch = false;
			#region pater21 patchfor EM
			// The patch only applies to EMEA radios that are VHF or all-UHF and of the XPR500,
			// PD985 or PD995 product lines, and only when the non-Spain frequency option is set.
			if (DeviceRelatedUtil.GetRegion(radioRecord).Equals(RS_RGNID_Lov.EMEA.Key)
			&& (DeviceRelatedUtil.IsVHF(radioRecord) || DeviceRelatedUtil.IsAllUHF(radioRecord))
			&& (self.Document.ProductLine == ProductFamily.XPR500 || self.Document.ProductLine == ProductFamily.PD985
			|| self.Document.ProductLine == ProductFamily.PD995))
			{
				IRecord optionRecord = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
				if (optionRecord != null && ((IBoolField)optionRecord.GetField("OPTIONS_EM_TRBOCPS_NONSPAINFREQ")).Value)
				{
					bPatch = true;
				}
			}
			#endregion for patch EM

			var maxOri = Utility_Frequency_MHz(self, bRx, false);
			var minOri = Utility_Frequency_MHz(self, bRx, true);

			IDecimalField dscp = (IDecimalField)self;
			// A missing CP_CBCHANNEL sibling counts as an empty value, so only an explicit CB
			// channel selection turns the patch off.
			if (((dscp.GetSibling("CP_CBCHANNEL") == null) ? string.Empty : ((IListField)dscp.GetSibling("CP_CBCHANNEL"))
				.Value) == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
			{
				bPatch = false;
			}

			// Starts from the field's original range sections, sorted by lower bound so that index
			// 0 holds the lowest section and the last index holds the highest; only those two
			// outer ends are clamped below.
			var rangeSet = ((IDecimalField)self).RangeSectionOriginal;
			rangeSet = rangeSet.OrderBy(x => x[0]).ToArray();
			// For 8900 Bandit or Andros radios the original sections are replaced by two fixed
			// bands. For example, Rx gets 806-825 and 896-902, and Tx gets 851-870 and 935-941.
			// The outer ends are still clamped afterwards.
			if (DeviceRelatedUtil.IsBandit(radioRecord) || DeviceRelatedUtil.IsAndros(radioRecord))
			{
				if (DeviceRelatedUtil.Is8900(radioRecord))
				{
					rangeSet = new decimal[2][];
					if (bRx)
					{
						rangeSet[0] = new decimal[2] { 806, 825 };
						rangeSet[1] = new decimal[2] { 896, 902 };
					}
					else
					{
						rangeSet[0] = new decimal[2] { 851, 870 };
						rangeSet[1] = new decimal[2] { 935, 941 };
					}
				}
			}

			// Without the patch the outer ends are always forced to the band limits, even widening
			// them. With the patch they are only narrowed when they fall outside the band, so a
			// wider configured range is kept.
			if (!bPatch || rangeSet[0][0] < minOri)
			{
				rangeSet[0][0] = minOri;
			}
			if (!bPatch || rangeSet[rangeSet.Length - 1][1] > maxOri)
			{
				rangeSet[rangeSet.Length - 1][1] = maxOri;
			}

			return rangeSet;
		}

		/// <summary>
		///Frequency MHz minimum or maximum bound function
		/// </summary>
		private static decimal Utility_Frequency_MHz(INode self, bool bRx, bool bMin)
		{
			// The field's own original min or max is the fallback and is returned unchanged for
			// 800, 900 or 8900 radios that match neither branch below.
			decimal val = bMin ? ((IDecimalField)self).MinOriginal : ((IDecimalField)self).MaxOriginal;
			IRecord radioRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
			bool bIsBandit = DeviceRelatedUtil.IsBandit(radioRecord);
			bool bIsAndros = DeviceRelatedUtil.IsAndros(radioRecord);
			bool bIs800 = DeviceRelatedUtil.Is800(radioRecord);
			bool bIs900 = DeviceRelatedUtil.Is900(radioRecord);
			bool bIs8900 = DeviceRelatedUtil.Is8900(radioRecord);

			// here find the according frequency value in the Radios record
			IRecord radRecord = self.GetRecSetOfTopLevel("Radios")[0];
			// Dual-band radios read two band ranges. Rx uses bands 1 and 2, and Tx uses bands 3
			// and 4. The bound is the extreme over all four values, so a swapped min/max pair
			// still gives the right outer limit.
			if ((bIsBandit && (bIs800 || bIs900 || bIs8900)) || ((bIsAndros && bIs8900)))
			{
				decimal minFreq;
				decimal maxFreq;
				decimal minFreq2;
				decimal maxFreq2;
				if (bRx)
				{
					minFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ")).Value;
					maxFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ")).Value;
					minFreq2 = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ2")).Value;
					maxFreq2 = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ2")).Value;
				}
				else
				{
					minFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ3")).Value;
					maxFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ3")).Value;
					minFreq2 = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ4")).Value;
					maxFreq2 = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ4")).Value;
				}
				val = bMin ? GetMinValue(minFreq, maxFreq, minFreq2, maxFreq2) : GetMaxValue(minFreq, maxFreq, minFreq2, maxFreq2);
			}
			else if (bIsBandit)
			{
				decimal minFreq;
				decimal maxFreq;
				if (bRx)
				{
					minFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ")).Value;
					maxFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ2")).Value;
				}
				else
				{
					minFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ3")).Value;
					maxFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ4")).Value;
				}
				val = bMin ? GetMinValue(minFreq, maxFreq) : GetMaxValue(minFreq, maxFreq);
			}
			else if (!bIs800 && !bIs900 && !bIs8900) // means mototrbo array 
			{
				IDecimalField minField = radRecord.GetChild("RS_BANDMINFREQ") as IDecimalField;
				IDecimalField maxField = radRecord.GetChild("RS_BANDMAXFREQ") as IDecimalField;
				val = bMin ? GetMinValue(minField.Value, maxField.Value) : GetMaxValue(minField.Value, maxField.Value);
			}

			return val;
		}

		/// <summary>
		/// Gives the gap between the two bands of an 8900 Bandit radio as one [low, high] section.
		/// Any other radio gets a single [0, 0] section.
		/// </summary>
		private static decimal[][] Utility_Frequency_MHz_Rep_Exclude(INode self, bool bRx)
		{
			decimal[][] emptySet = new decimal[1][] { new decimal[2] };

			var step = ((IDecimalField)self).StepOriginal;
			IRecord radioRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
			bool bIsBandit = DeviceRelatedUtil.IsBandit(radioRecord);
			IRecord radRecord = self.GetRecSetOfTopLevel("Radios")[0];
			if (bIsBandit)
			{
				if (!DeviceRelatedUtil.Is8900(radioRecord))
				{
					return emptySet;
				}

				decimal maxFreq;
				decimal minFreq2;
				if (bRx)
				{
					maxFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ")).Value;
					minFreq2 = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ2")).Value;
				}
				else
				{
					maxFreq = ((IDecimalField)radRecord.GetChild("RS_BANDMAXFREQ3")).Value;
					minFreq2 = ((IDecimalField)radRecord.GetChild("RS_BANDMINFREQ4")).Value;
				}
				// The gap starts one step above the first band's maximum so the band edge itself
				// stays allowed. For example, with a max of 825 and a step of 0.0125, the gap is
				// 825.0125 up to the second band's minimum.
				return new decimal[1][] { new decimal[2] { maxFreq + step, minFreq2 } };
			}

			return emptySet;
		}

		/// <summary>
		/// values must not be empty; Min and Max throw on an empty sequence.
		/// </summary>
		private static decimal GetMinValue(params decimal[] values)
		{
			return values.Min();
		}

		private static decimal GetMaxValue(params decimal[] values)
		{
			return values.Max();
		}

		/// <summary>
		///If reference frequency is satellite receiver, hidden transmit frequency should not editable
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[ReferSet("GeneralSettings")]
		[ReferSet("VirtualRadioModel")]
		[HostNode("Editable", "CP_TXREFFREQ")]
		public static bool RefFrequency_MHz_CP_TXREFFREQ_Rep_Editable(INode self)
		{
			if (FieldValueRelatedUtil.IsSatelliteReceiver(self))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// If reference frequency is satellite receiver, transmit frequency, transmit squelch type, power and TOT should not editable
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[ReferSet("GeneralSettings")]
		[ReferSet("VirtualRadioModel")]
		[HostNode("Editable", "CP_TXFREQ")]
		[HostNode("Editable", "CP_TXSQCHTY")]
		[HostNode("Editable", "CP_TXPWR")]
		[HostNode("Editable", "CP_TOT")]
		public static bool Frequency_MHz_Rep_Editable(INode self)
		{
			if (FieldValueRelatedUtil.IsSatelliteReceiver(self))
			{
				return false;
			}

			return true;
		}

		/// <summary>		
		/// If Allow Talk around is not editable for this channel,
		/// enabling it is invalid
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.RADIOPARADISE2)]
		[ReferSet("Radios")]
		[HostNode("Valid", "CP_TALKAROUNDEN")]
		public static bool AllowTalkaround_Par_Valid(INode self)
		{
			IBoolField ch = self as IBoolField;
			// Rejects only an enabled value where editing is blocked; a disabled value is always
			// accepted.
			if (AllowTalkaround_Par_edit(self) == false)
			{
				if (ch.Value == true)
				{
					self.SendInvalidError(CPSErrorCodes.TALKAROUND_PARADISE);
					return false;
				}
			}
			return true;
		}

		/// <summary>		
		/// On a digital 6.25 channel of a GPS capable radio with scheduled GPS enabled,
		/// Allow Talk around is not editable
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.PD985)]
		[ProductCPVersion(Product = ProductFamily.XPR500, Version = "01.00.00-08.02.99")]
		[ReferSet("Radios")]
		[HostNode("Editable", "CP_TALKAROUNDEN")]
		public static bool AllowTalkaround_Par_edit(INode self)
		{
			string ch_type = FieldValueRelatedUtil.GetChannelType(self.Parent);
			if (ch_type == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
			{
				IBoolField ptten = self.GetSibling("CP_SCHGPSEN") as IBoolField;
				bool bIsSchGpsEn = ptten.Value;
				// The two GPS-capable checks differ only in the second argument, which is false
				// here and true for RADIOMATRIX.
				if (DeviceRelatedUtil.GetGPSCapable(self, false, false) &&
					bIsSchGpsEn)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>		
		/// If Allow Talk around is not editable for this channel,
		/// enabling it is invalid
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.RADIOMATRIX)]
		[ReferSet("Radios")]
		[HostNode("Valid", "CP_TALKAROUNDEN")]
		public static bool AllowTalkaround_Mat_Valid(INode self)
		{
			IBoolField ch = self as IBoolField;
			if (AllowTalkaround_Mat_edit(self) == false)
			{
				if (ch.Value == true)
				{
					self.SendInvalidError(CPSErrorCodes.TALKAROUND_MATRIX);
					return false;
				}
			}
			return true;
		}

		/// <summary>		
		/// On a digital 6.25 channel of a GPS capable radio with scheduled GPS enabled,
		/// Allow Talk around is not editable
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.RADIOMATRIX)]
		[ReferSet("Radios")]
		[HostNode("Editable", "CP_TALKAROUNDEN")]
		public static bool AllowTalkaround_Mat_edit(INode self)
		{
			string ch_type = FieldValueRelatedUtil.GetChannelType(self.Parent);

			if (ch_type == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
			{
				IBoolField ptten = self.GetSibling("CP_SCHGPSEN") as IBoolField;
				bool bIsSchGpsEn = ptten.Value;
				if (DeviceRelatedUtil.GetGPSCapable(self, true, false) &&
					bIsSchGpsEn)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// On an analog channel:
		/// If this goes to Repeater with Repeater Audio Type is Flat,
		///		Emphasis should be set to NONE(INDEX), others should be disabled
		/// If this goes t Bandit with Repeater Audio Type is RxTxFlat
		///		Emphasis should be set to NONE(INDEX), others should be disabled
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[ReferSet("Accessories")]
		[ReferSet("VirtualRadioModel")]
		[HostNode("Valid_ItemValue", "CP_EMPHASEL")]
		public static bool VoiceEmphasis_Rep_Valid(INode self, string itemvalue)
		{
			IListField ch_type = self.GetSibling("CP_PERSTYPE") as IListField;
			IListField rptraudiotype = self.GetRecSetOfTopLevel("Accessories")[0].GetField("BR_RPTRAUDIOTYPE") as IListField;
			IRecord vrecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

			// Only analog conventional channels are restricted; digital channels accept any
			// emphasis.
			if (ch_type.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
			{
				if (DeviceRelatedUtil.IsRepeater(vrecord))
				{
					// The rule for repeaters is checked before the rule for Bandit radios, so a
					// radio that counts as both follows the repeater (FLATUA) rule.
					if (rptraudiotype.Value == BR_RPTRAUDIOTYPE_Lov.FLATUA.Key && itemvalue != CP_EMPHASEL_Lov.NONE.Key)
					{
						self.SendInvalidError(CPSErrorCodes.EMPHASISINVALID_REPEATER_FLATUA);
						return false;
					}
				}
				else if (DeviceRelatedUtil.IsBandit(vrecord))
				{
					if (rptraudiotype.Value == BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key && itemvalue != CP_EMPHASEL_Lov.NONE.Key)
					{
						self.SendInvalidError(CPSErrorCodes.EMPHASISINVALID_BANDIT_RXTXFLAT);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// On an analog channel:
		/// If this goes to Repeater with Repeater Audio Type is Flat,
		///		Emphasis should be set to NONE(INDEX), others should be disabled
		/// If this goes t Bandit with Repeater Audio Type is RxTxFlat
		///		Emphasis should be set to NONE(INDEX), others should be disabled
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[ReferSet("Accessories")]
		[ReferSet("VirtualRadioModel")]
		[HostNode("Editable", "CP_EMPHASEL")]
		public static bool VoiceEmphasis_Rep_Editable(INode self)
		{
			// Must stay consistent with VoiceEmphasis_Rep_Valid: the field is locked exactly where
			// every value but NONE is rejected.
			IListField ch_type = self.GetSibling("CP_PERSTYPE") as IListField;
			IListField rptraudiotype = self.GetRecSetOfTopLevel("Accessories")[0].GetField("BR_RPTRAUDIOTYPE") as IListField;
			IRecord vrecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

			if (ch_type.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
			{
				if (DeviceRelatedUtil.IsRepeater(vrecord))
				{
					if (rptraudiotype.Value == BR_RPTRAUDIOTYPE_Lov.FLATUA.Key)
					{
						return false;
					}
				}
				else if (DeviceRelatedUtil.IsBandit(vrecord))
				{
					if (rptraudiotype.Value == BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Description: At 2.35 DMR project, VP flag added to Channel record,
		/// VP settings under Security record in higher version (greater than 2.35) are moved to 
		/// Channel record. Here editable constraint is added for Channel VP field.
		/// </summary>
		[HostNode("Editable", "CP_VOICEPRIVACYEN")]
		[ReferSet("Security")]
		public static bool Privacy_Editable(INode self)
		{
			IRecord securityRecord = self.GetRecSetOfTopLevel("Security")[0];
			string securityProtocolType = ((IListField)securityRecord.GetField("RC_PRVCYSVCTP")).Value;
			// With no privacy service type selected in Security, the channel voice privacy flag
			// cannot be changed.
			if (securityProtocolType == RC_PRVCYSVCTP_Lov.NONE.Key)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Channel voice privacy is not editable with basic privacy on a DMR-3 trunking channel.
		/// </summary>
		[HostNode("Editable", "CP_VOICEPRIVACYEN")]
		[ReferSet("Security")]
		[ProductCPVersion(Product = ProductFamily.XPR500, Version = "10.00.00")]
		public static bool Privacy_DMR3Trunking_Editable(INode self)
		{
			IListField securityProtocolType = self.GetRecSetOfTopLevel("Security")[0]
				.GetField("RC_PRVCYSVCTP") as IListField;
			string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
			// Locks the flag only when both basic privacy and a DMR-3 trunking channel apply;
			// enhanced privacy or other channel types stay editable.
			if ((securityProtocolType.Value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key) &&
				(channelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Description:
		// Linked capacity plus voice and data channel types
		// should not be supported on repeaters having 8MB flash.
		/// </summary>
		[ReferSet("Radios")]
		[ReferSet("DeviceInfo")]
		[ReferSet("VirtualRadioModel")]
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[HostNode("Valid_ItemValue", "CP_PERSTYPE")]
		public static bool ChannelType_FlashSize_Rep_Valid(INode self, string value)
		{
			if (!RepeaterChannelTypeBaseOnFlashSize(self, value))
			{
				self.SendInvalidError(CPSErrorCodes.FLASHSIZE_8MB_NOT_SUPPORT_LINKEDVOICE);
				return false;
			}
			return true;
		}

		[ReferSet("ConventionalPersonality")]
		[ReferSet("Radios")]
		[ReferSet("DeviceInfo")]
		[ReferSet("VirtualRadioModel")]
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
  		[HostNode("AddPrecheckByType", "RecSet")]  
		public static bool ChannelType_FlashSize_Rep_Valid_Precheck(INode self, KeyValuePair<string,object> weakType)
		{     
			// This precheck only understands CP_PERSTYPE changes; any other key throws instead of
			// silently passing.
			if( weakType.Key != "CP_PERSTYPE")
			{
				throw new NotImplementedException();
			}
			// The target channel type is compared as its string form, the same form as the list
			// keys.
			string toValue = weakType.Value.ToString();
			return RepeaterChannelTypeBaseOnFlashSize(self, toValue);
		}

		private static bool RepeaterChannelTypeBaseOnFlashSize(INode self, string value)
		{
			IRecSet radioRecordSet = self.GetRecSetOfTopLevel("Radios");
			IRecSet virtrualrecordset = self.GetRecSetOfTopLevel("VirtualRadioModel");
			var bIs8MRepeater = DeviceRelatedUtil.Is8MRepeater(radioRecordSet, virtrualrecordset);
			// Blocks only the two linked capacity plus types, and only on 8MB repeaters; all other
			// types and devices pass.
			if ((value == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key
						|| value == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key)
					&& bIs8MRepeater)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Description:
		// A channel referred by a zone item may not be changed to a channel type
		// that the zone of that item does not support.
		/// </summary>
		[ReferSet("Zone")]
		[ReferSet("ZoneItems")]
		[ProductCPVersion(Product = ProductFamily.RADIOMATRIX | ProductFamily.RADIOPARADISE2)]
		[HostNode("Valid_ItemValue", "CP_PERSTYPE")]
		public static bool MatrixParadiseCapacityPlusZoneItems__Invalid(INode self, string value)
		{
			return ValidateChannelTypeInZone(self, value, ZP_ZONETYPE_Lov.NORMAL.Key);
		}

		[ReferSet("Zone")]
		[ReferSet("ZoneItems")]
		[HostNode("Valid_ItemValue", "CP_PERSTYPE")]
		public static bool ChannelPoolCVN__Invalid(INode self, string value)
		{
			return ValidateChannelTypeInZone(self, value, ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
		}

		private static bool ValidateChannelTypeInZone(INode self, string value, string chckType)
		{
			//If the channel is already used in zone, show error.
			var referRecords = (self.Parent as IRecord).ListAllReferFieldsInSet("ZoneItems");
			// Checks the zone of every zone item that refers to the channel. Unreferenced
			// channels pass without the zone check.
			for (int i = 0; i < referRecords.Count; i++)
			{
				if (FieldValueRelatedUtil.MatrixParadiseNoCapacityPlusDataVoiceCheck(
					referRecords[i].GetIntraTopSetRecord("Zone"), chckType).Contains(value))
				{
					self.SendInvalidError(CPSErrorCodes.CHANNELTYPE_NOT_SUPPORT_IN_ZONE);
					return false;
				}
			}
			return true;
		}

		#region Unsupported features on radios with 8M flash memory, constraints
		/// <summary>
		///Linked capacity plus voice and data channel types are not supported on repeaters having 8MB flash.
		//This hides the frequency, power, color code and TOT fields on such channels.
		/// </summary>
		[ReferSet("Radios")]
		[ReferSet("DeviceInfo")]
		[ReferSet("VirtualRadioModel")]
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[HostNode("Visible", "CP_RXREFFREQ")]
		[HostNode("Visible", "CP_TXREFFREQ")]
		[HostNode("Visible", "CP_TXFREQ")]
		[HostNode("Visible", "CP_RXFREQ")]
		[HostNode("Visible", "CP_TXPWR")]
		[HostNode("Visible", "CP_COLORCODE")]
		[HostNode("Visible", "CP_TOT")]
		[HostNode("Applicable", "CP_RXREFFREQ")]
		[HostNode("Applicable", "CP_TXREFFREQ")]
		[HostNode("Applicable", "CP_TXFREQ")]
		[HostNode("Applicable", "CP_RXFREQ")]
		[HostNode("Applicable", "CP_TXPWR")]
		[HostNode("Applicable", "CP_COLORCODE")]
		[HostNode("Applicable", "CP_TOT")]
		public static bool RefFrequency_MHz_FlashSize_Rep_Visible(INode self)
		{
			// Hidden only when the channel is a linked capacity plus type on an 8MB repeater.
			// Visible and Applicable share this result.
			var bOnLinkedCap = FieldValueRelatedUtil.ChannelField_Applicable(self, new KeyValuePair<string, int?>[2] { CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV });
			IRecSet radioRecordSet = self.GetRecSetOfTopLevel("Radios");
			IRecSet virtrualrecordset = self.GetRecSetOfTopLevel("VirtualRadioModel");
			var bIs8MRepeater = DeviceRelatedUtil.Is8MRepeater(radioRecordSet, virtrualrecordset);
			if (bOnLinkedCap && bIs8MRepeater)
			{
				return false;
			}
			return true;
		}
		[ReferSet("Radios")]
		[HostNode("Visible", "CP_OPBEN")]
		[HostNode("Applicable", "CP_OPBEN")]
		public static bool OptionBoard_Visible(INode self)
		{
			IRecord radioRecords = self.GetRecSetOfTopLevel("Radios")[0];
			// Follows the radio's option board capability flag from the first Radios record.
			return ((IBoolField)(radioRecords.GetField("FD_OBCPB"))).Value;
		}
		/// <summary>
		/// Reverse burst and transmit TPL code are not editable if reference frequency is satellite receiver.
		/// </summary>
		[ReferSet("GeneralSettings")]
		[ReferSet("VirtualRadioModel")]
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[HostNode("Editable", "CP_REVBURST")]
		[HostNode("Editable", "CP_TXTPLCODE")]
		public static bool TPLReverseBurst_Rep_Editable(INode self)
		{
			self.GetSibling("CP_TXSQCHTY");
			if (FieldValueRelatedUtil.IsSatelliteReceiver(self))
			{
				return false;
			}
			return true;
		}

		[ReferSet("GeneralSettings")]
		[ReferSet("VirtualRadioModel")]
		[ProductCPVersion(Product = ProductFamily.PD985WBATT24)]
		[HostNode("Valid_ItemValue", "CP_REVBURST")]
		public static bool TPLReverseBurst_valid(INode self, string inputValue)
		{
			IListField revBurst = self as IListField;
			self.GetSibling("CP_TXSQCHTY");
			// On a satellite receiver, only the field's original default value is accepted; any
			// other value is rejected.
			if (FieldValueRelatedUtil.IsSatelliteReceiver(self) && inputValue != revBurst.DefaultOriginal)
			{
				self.SendInvalidError(CPSErrorCodes.REVBURST_EDITABLE_ERROR);
				return false;
			}
			return true;
		}

		#endregion
	}

}
