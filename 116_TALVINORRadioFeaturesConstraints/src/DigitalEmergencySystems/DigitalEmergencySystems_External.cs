/*
 * Cross-record rules for the digital emergency revert channel and the emergency group. Each public
 * host-node method passes straight to a private method, and the private record checks build on one
 * another. The zone-item type check comes first, then the conventional personality type and
 * receive-only check. The optional trunk check and the UKP contact check each start from that
 * second check. The private checks use self only through "?.", so the NONE prepend rule can call
 * them with null self. That way it learns whether a record would pass without reporting anything.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using COM = Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalEmergencySystems
{
	[ConstraintSettingClass ("DigitalEmergencySystems", ConstraintLevel.Cloning)]
	public static class DigitalEmergencySystems_External
	{
		/// <summary>
		/// The ReferSet attributes differ between the host-node wrappers for this field. This one
		/// lists only Zone and ZoneItems.
		/// </summary>
		[HostNode ("Valid_Record", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		public static bool RevertChannel_ZoneItemsType_ValidRec (INode self, IRecord record)
		{
			return RevertChannel_ZoneItemsType_ValidRecord (self, record);
		}

		private static bool RevertChannel_ZoneItemsType_ValidRecord (INode self, IRecord record)
		{
			// A zone item passes only if its personality reference points into the conventional
			// personality set; a reference into any other set fails.
			if (FieldValueRelatedUtil.GetRefSetNameOfRefField ((IRefField)(record.GetField (ZPPERSITRef.Name))) != RefByNames.ConventionalPersonality)
			{
				self?.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR);
				return false;
			}
			return true;
		}

		[HostNode ("Valid_Record", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		[ReferSet (RefByNames.ConventionalPersonality)]
		public static bool RevertChannel_CnvType_ValidRec (INode self, IRecord record)
		{
			return RevertChannel_CnvType_ValidRecord (self, record);
		}

		/// <summary>
		/// Runs the zone-item type check first and goes on only if it passed, so a record breaking
		/// several rules reports only the first error.
		/// </summary>
		private static bool RevertChannel_CnvType_ValidRecord (INode self, IRecord record)
		{
			bool isValid = RevertChannel_ZoneItemsType_ValidRecord (self, record);
			if (isValid)
			{
				// No personality found means no further checks here, and the zone-item result is
				// returned unchanged.
				IRecord cpPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem (record);
				if (cpPersonality != null)
				{
					IListField cpType = (IListField)cpPersonality.GetField (CP_PERSTYPE.Name);
					// Only personalities of type DGTLCONV6PT25 pass. A personality of that type
					// that is receive-only fails next with its own error code.
					if (cpType.Value != CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
					{
						self?.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_CNVTYPE);
						return false;
					}
					IBoolField rxOnly = (IBoolField)cpPersonality.GetField (CP_RXONLYEN.Name);
					if (rxOnly.Value)
					{
						self?.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_RXONLY);
						return false;
					}
				}
			}
			return isValid;
		}

		[HostNode ("Valid_Record", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		[ReferSet (RefByNames.ConventionalPersonality)]
		[ReferSet(RefByNames.Radios)]
		[ReferSet(RefByNames.VirtualRadioModel)]
		public static bool RevertChannel_OptionalTrunk_ValidRec (INode self, IRecord record)
		{
			return RevertChannel_OptionalTrunk_ValidRecord (self, record);
		}

		/// <summary>
		/// Adds the optional trunk check on top of the conventional type and receive-only checks.
		/// </summary>
		private static bool RevertChannel_OptionalTrunk_ValidRecord (INode self, IRecord record)
		{
			bool isValid = RevertChannel_CnvType_ValidRecord (self, record);
			if (isValid)
			{
				IRecord cpPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem (record);
				if (cpPersonality != null)
				{
					IBoolField obTrunkMode = (IBoolField)cpPersonality.GetField (CP_OBTRUNKMODE.Name);
					// The trunk mode counts only when the field is MVOApplicable; a true value on
					// a field that does not apply passes.
					if ((obTrunkMode.MVOApplicable) && (obTrunkMode.Value == true))
					{
						self?.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_OPTIONALTRUNK);
						return false;
					}
				}
			}
			return isValid;
		}

		[HostNode ("Valid_Record", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		[ReferSet (RefByNames.ConventionalPersonality)]
		[ReferSet (RefByNames.PCRContacts, Optional = true)]
		[ReferSet (RefByNames.DigitalCalls, Optional = true)]
		[ReferSet (RefByNames.CapacityPlusCalls, Optional = true)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.PORTABLE)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.Saturn128_IN)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.MOBILE, Version = "-08.04.00")]
		public static bool RevertChannel_ValidRec (INode self, IRecord record)
		{
			return RevertChannel_ValidRecord (self, record);
		}

		/// <summary>
		/// Adds the UKP contact checks on top of the conventional type and receive-only checks, for
		/// the product families and versions listed on its wrapper.
		/// </summary>
		private static bool RevertChannel_ValidRecord (INode self, IRecord record)
		{
			bool isValid = RevertChannel_CnvType_ValidRecord (self, record);
			if (isValid)
			{
				IRecord cpPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem (record);
				if (cpPersonality != null)
				{
					IRefField cpUkpPers = (IRefField)cpPersonality.GetField (CP_UKPPERS.Name);
					// A prepended value on the personality's UKP reference is refused outright,
					// before any referenced record is looked at.
					if (cpUkpPers.IsValuePrepend)
					{
						self?.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_UKPPERS_PREPEND_NOT_ALLOWED);
						return false;
					}
					IRecord ukp = cpUkpPers.SelRecord;
					if (ukp != null)
					{
						INode digitalCall = FieldValueRelatedUtil.GetCallFromGlobalContact (ukp, RefByNames.DigitalCalls);
						// A UKP contact with no matching digital call passes. One whose call type
						// is anything but GRPCALL fails.
						if ((digitalCall != null) && ((IListField)digitalCall.GetField (DU_CALLTYPE.Name)).Value != DU_CALLTYPE_Lov.GRPCALL.Key)
						{
							self?.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_UKPPERS_CALLTYPE);
							return false;
						}
					}
				}
			}
			return isValid;
		}

		[HostNode ("Valid_Record", "DESS_EMERGENCYGROUPIT")]
		[ReferSet (RefByNames.PCRContacts, Optional = true)]
		[ReferSet (RefByNames.DigitalCalls, Optional = true)]
		[ReferSet (RefByNames.CapacityPlusCalls, Optional = true)]
		public static bool DESS_EMERGENCYGROUPIT_ValidRec (INode self, IRecord record)
		{
			return DESS_EMERGENCYGROUPIT_ValidRecord (self, record);
		}

		/// <summary>
		/// The emergency group must resolve to a digital call of type GRPCALL. A missing call and a
		/// wrong call type send different errors.
		/// </summary>
		private static bool DESS_EMERGENCYGROUPIT_ValidRecord (INode self, IRecord record)
		{
			INode digitalCall = FieldValueRelatedUtil.GetCallFromGlobalContact (record, RefByNames.DigitalCalls);
			if (digitalCall == null)
			{
				self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_REP_GRP_CALL_PER_ERROR);
				return false;
			}
			if (((IListField)digitalCall.GetField (DU_CALLTYPE.Name)).Value != DU_CALLTYPE_Lov.GRPCALL.Key)
			{
				self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_REP_GRP_NOT_PERSISTANT);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs when the revert channel prepend value changes. For SELECTED, every DGTLCONV6PT25
		/// personality used by at least one zone item must be free of a receive-only setting and a
		/// prepended UKP value, and its UKP call must not be a non-group call.
		/// </summary>
		[HostNode ("Valid_PrependValue", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		[ReferSet (RefByNames.ConventionalPersonality)]
		[ReferSet (RefByNames.PCRContacts, Optional = true)]
		[ReferSet (RefByNames.DigitalCalls, Optional = true)]
		[ReferSet (RefByNames.CapacityPlusCalls, Optional = true)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.PORTABLE)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.Saturn128_IN)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.MOBILE, Version = "-08.04.00")]
		public static bool RevertChannel_RxOnly_validPrepend (INode self, string value)
		{
			var result = true;
			// Any prepend value other than SELECTED is accepted without looking at records.
			if (value == DESS_DIGITEMRVRTPERSIT_Lov.SELECTED.Key)
			{
				foreach (IRecord cpPerRecord in self.GetRecSetOfTopLevel(RefByNames.ConventionalPersonality))
				{
					// Personalities that no zone item refers to are skipped, so an unused
					// receive-only personality does not block SELECTED.
					if ((((IListField)cpPerRecord.GetChild(CP_PERSTYPE.Name)).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
						&& (cpPerRecord.ListAllReferFieldsInSet(RefByNames.ZoneItems).Count() > 0))
					{
						IBoolField cp_rxOnly = (IBoolField)cpPerRecord.GetChild(CP_RXONLYEN.Name);
						if (cp_rxOnly.Value)
						{
							result = false;
							self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_PREPEND_RXONLY);
							// Stops at the first personality that fails, so only one error is sent
							// however many fail.
							break;
						}
						IRefField cpUkpRef = (IRefField)cpPerRecord.GetField(CP_UKPPERS.Name);
						if (cpUkpRef.IsValuePrepend)
						{
							self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_NOT_SEL_NOT_ALLOWED_TO_APPEND_DISABLED);
							result = false;
							break;
						}
						IRecord ukpRecord = cpUkpRef.SelRecord;
						if (ukpRecord != null)
						{
							INode ukpDigitalCall = FieldValueRelatedUtil.GetCallFromGlobalContact (ukpRecord, RefByNames.DigitalCalls);
							if ((ukpDigitalCall != null) && ((IListField)ukpDigitalCall.GetField (DU_CALLTYPE.Name)).Value != DU_CALLTYPE_Lov.GRPCALL.Key)
							{
								self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_NOT_SEL_NOT_ALLOWED_TO_APPEND_DISABLED);
								result = false;
								break;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// For SELECTED, rejects the value if any DGTLCONV6PT25 personality has an applicable trunk
		/// mode set to true. Unlike the receive-only rule, it does not check whether a zone item
		/// uses that personality.
		/// </summary>
		[HostNode ("Valid_PrependValue", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		[ReferSet (RefByNames.ConventionalPersonality)]
		[ReferSet(RefByNames.VirtualRadioModel)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.PORTABLE)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.Saturn128_IN)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.MOBILE, Version = "-08.04.00")]
		public static bool RevertChannel_opTrk_validPrepend (INode self, string value)
		{
			var result = true;
			if (value == DESS_DIGITEMRVRTPERSIT_Lov.SELECTED.Key)
			{
				foreach (IRecord cpPerRecord in self.GetRecSetOfTopLevel(RefByNames.ConventionalPersonality))
				{
					if (((IListField)cpPerRecord.GetChild(CP_PERSTYPE.Name)).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
					{
						IBoolField chRVRTPerObTrkmodeField = (IBoolField)cpPerRecord.GetChild(CP_OBTRUNKMODE.Name);
						if ((chRVRTPerObTrkmodeField.MVOApplicable) && (chRVRTPerObTrkmodeField.Value))
						{
							result = false;
							self.SendInvalidError (BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_OPTRUNKMODE);
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// For NONE, used while the emergency alarm type is not disabled, rejects the value if at
		/// least one zone item in any zone would pass both the UKP rule and the optional trunk
		/// rule.
		/// </summary>
		[HostNode ("Valid_PrependValue", "DESS_DIGITEMRVRTPERSIT")]
		[ReferSet (RefByNames.Zone)]
		[ReferSet (RefByNames.ZoneItems)]
		[ReferSet (RefByNames.ConventionalPersonality)]
		[ReferSet (RefByNames.PCRContacts, Optional = true)]
		[ReferSet (RefByNames.DigitalCalls, Optional = true)]
		[ReferSet (RefByNames.CapacityPlusCalls, Optional = true)]
		[ReferSet(RefByNames.VirtualRadioModel)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.PORTABLE)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.Saturn128_IN)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.MOBILE, Version = "-08.04.00")]
		public static bool RevertChannel_validPrepend (INode self, string value)
		{
			var result = true;

			// With the alarm type disabled, NONE is always accepted, because no revert channel is
			// needed then.
			if (value == DESS_DIGITEMRVRTPERSIT_Lov.NONE.Key && (((IListField)self.GetSibling(DESS_EMGCYALRMTYPE.Name)).Value != DESS_EMGCYALRMTYPE_Lov.STR_DISABLED.Key))
			{
				foreach (IRecord zoneRecord in self.GetRecSetOfTopLevel(RefByNames.Zone))
				{
					// Walks every zone item of every zone. The inner break and the check after it
					// stop both loops at the first item that passes.
					foreach (IRecord zoneItem in (IRecSet)zoneRecord.GetChild(RefByNames.ZoneItems))
					{
						// The record rules run with no node to report on, so only the NONE error
						// can be reported here.
						if (RevertChannel_ValidRecord (null, zoneItem) && RevertChannel_OptionalTrunk_ValidRecord (null, zoneItem))
						{
							self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.CONSTRAINT_DESS_RVRT_CHAN_ERROR_FOR_NONE);
							result = false;
							break;
						}
					}

					if (!result)
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Checks the alias only on Tonga or Tonga P radio models; every other model accepts any
		/// alias.
		/// </summary>
		[HostNode ("Valid", "DESS_ALIAS")]
		[ReferSet (RefByNames.VirtualRadioModel)]
		[ProductCPVersion (Product = CommonDBConstants.ProductFamily.Saturn128_IN)]
		public static bool SystemNameValid (INode self)
		{
			// Only the first record of the virtual radio model set decides the device type.
			IRecord virtualRadioModelRecord = self.GetRecSetOfTopLevel(RefByNames.VirtualRadioModel)[0];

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
