/*
 * Validates the digital emergency revert channel choice, the emergency group call contact and the
 * system alias. The record rules form a chain: the zone item type check comes first, the
 * conventional channel check builds on it, and the optional trunk and receive call list checks
 * each build on that. The prepend rules run when the revert channel field holds a special list
 * value, either SELECTED or NONE. They then scan every conventional personality or every zone of
 * the top level. RevertChannel_ValidPrepend_Zone reuses the record rules with a null node, so it
 * gets their verdict without their messages.
 */
using System.Linq;
using BL.Core.Interface;
using JetBrains.Annotations;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Utility = TALVINOR.RadioFeatures.Utility;
using Consts = TALVINOR.RadioFeatures.Consts;
using Constraints = TALVINOR.RadioFeatures.Constraints;

namespace TALVINOR.RadioFeatures.Constraints.DigitalEmergencySystems
{
    /// <summary>
    /// Validation rules for the digital emergency revert channel, the emergency group call and the
    /// system alias. Each public rule reports a failure through SendInvalidError on the host node
    /// and returns false; the revert channel rules given a null node only return the result.
    /// </summary>
    [ConstraintSettingClass(nameof(Constraints.DigitalEmergencySystems), ConstraintLevel.L3)]
    public static class DigitalEmergencySystemsExternal
         {
        /// <summary>
        /// The public wrapper is what the host calls for DESS_DIGITEMRVRTPERSIT records. The
        /// private body is kept separate so the chained rules below can call it, including with a
        /// null node.
        /// </summary>
        [HostNode(ConditionGroupConst.Valid_Record, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_ZoneItemsType_ValidRec(INode self, IRecord record)
        {
            return RevertChannel_ZoneItemsType_ValidRecord(self, record);
        }

        /// <summary>
        /// Base of the record chain. It checks only which record set the zone item's ZP_PERSIT
        /// reference points into.
        /// </summary>
        private static bool RevertChannel_ZoneItemsType_ValidRecord(INode self, IRecord record)
        {
            // The name of the referred set is compared with string equality, which is ordinal and
            // case-sensitive. An item pointing into any set other than ConventionalPersonality, or
            // into no set name that matches, fails with error 101.
            var strReferRecord = record.GetFieldNotNull<IRefField>("ZP_PERSIT").GetRefSetNameOfRefField();

            if (strReferRecord != "ConventionalPersonality")
            {
                self?.SendInvalidError(CPSErrorCodes.ERR202500101_RevertChannelRequiresConventionalChannel);
                return false;
            }

            return true;
        }

        [HostNode(ConditionGroupConst.Valid_Record, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_CnvType_ValidRec(INode self, IRecord record)
        {
            return RevertChannel_CnvType_ValidRecord(self, record);
        }

        private static bool RevertChannel_CnvType_ValidRecord(INode self, IRecord record)
        {
            // The base check runs first, so a non-conventional item reports only 101 and never
            // reaches the 102 or 103 checks.
            var bvalid = RevertChannel_ZoneItemsType_ValidRecord(self, record);

            if (!bvalid)
            {
                return bvalid;
            }

            var conventional = Utility.FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);
            // With no resolvable personality the rule passes, because bvalid is still true here.
            if (conventional == null)
            {
                return bvalid;
            }
            // The digital check comes before the RX-only check. An analog channel with RX-only
            // enabled therefore reports only 102.
            if (!conventional.IsDigitalChannel())
            {
                self?.SendInvalidError(CPSErrorCodes.ERR202500102_RevertChannelRequiresDigitalConventionalChannel);
                return false;
            }
            if (conventional.GetFieldNotNull<IBoolField>("CP_RXONLYEN").Value)
            {
                self?.SendInvalidError(CPSErrorCodes.ERR202500103_CannotDirectVoiceAndApplyRxOnlyTogether);
                return false;
            }
            return bvalid;
        }

        [HostNode(ConditionGroupConst.Valid_Record, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_OptionalTrunk_ValidRec(INode self, IRecord record)
        {
            return RevertChannel_OptionalTrunk_ValidRecord(self, record);
        }

        private static bool RevertChannel_OptionalTrunk_ValidRecord(INode self, IRecord record)
        {
            // Chains on the conventional channel rule, so the 101 to 103 checks run again here
            // before the optional trunk check. When both this rule and RevertChannel_ValidRecord
            // run on one item, those checks run twice.
            var bvalid = RevertChannel_CnvType_ValidRecord(self, record);

            if (!bvalid)
            {
                return bvalid;
            }

            var conventional = Utility.FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);

            if (conventional == null)
            {
                return bvalid;
            }

            // An enabled optional trunk mode on the referred digital personality fails with 104,
            // even when every earlier check passed.
            if (conventional.GetFieldNotNull<IBoolField>("CP_OBTRUNKMODE").IsBoolFieldEnabled())
            {
                self?.SendInvalidError(CPSErrorCodes.ERR202500104_CannotDirectVoiceAndApplyOptionalTrunkTogether);
                return false;
            }
            return bvalid;
        }

        [HostNode(ConditionGroupConst.Valid_Record, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.TETRA_DIMETRA)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.MOTOTRBO)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.APX, Version = "-08.04.00")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_ValidRec(INode self, IRecord record)
        {
            return RevertChannel_ValidRecord(self, record);
        }

        private static bool RevertChannel_ValidRecord(INode self, IRecord record)
        {
            // This chains on the conventional channel rule, not on the optional trunk rule. The
            // receive call list checks are therefore independent of the trunk setting.
            var bvalid = RevertChannel_CnvType_ValidRecord(self, record);

            if (!bvalid)
            {
                return bvalid;
            }

            var conventional = Utility.FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);

            if (conventional == null)
            {
                return bvalid;
            }

            var receiveCallList = conventional.GetFieldNotNull<IRefField>("CP_UKPPERS");

            // A prepended value in the receive call list, rather than a record picked from the
            // lists, fails with 105 before any call is resolved.
            if (receiveCallList.IsValuePrepend)
            {
                self?.SendInvalidError(CPSErrorCodes.ERR202500105_RevertChannelRequiresSelectionFromPresentLists);
                return false;
            }
            return RevertChannel_ValidRecord_CallLists(self, receiveCallList);
        }

        private static bool RevertChannel_ValidRecord_CallLists(INode self, IRefField contactName)
        {
            // An empty receive call list passes.
            var selectedCall = contactName.SelRecord;
            if (selectedCall == null)
            {
                return true;
            }

            // Only a contact that resolves to a DigitalCalls record and is not a group call fails
            // with 106. A contact that does not resolve to DigitalCalls passes.
            var call = Utility.FieldValueRelatedUtil.GetCallFromGlobalContact(selectedCall, "DigitalCalls") as IRecord;
            if ((call != null) && !call.IsDigitalGroupCall())
            {
                self?.SendInvalidError(CPSErrorCodes.ERR202500106_CannotSelectPinAsCcToDigitalRevertChannel);
                return false;
            }
            return true;
        }

        [HostNode(ConditionGroupConst.Valid_Record, "DESS_EMERGENCYGROUPIT")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool DESS_EMERGENCYGROUPIT_ValidRec(INode self, IRecord record)
        {
            return DESS_EMERGENCYGROUPIT_ValidRecord(self, record);
        }

        private static bool DESS_EMERGENCYGROUPIT_ValidRecord(INode self, IRecord record)
        {
            // Unlike the revert channel rules, a contact that does not resolve to a DigitalCalls
            // record is an error here (201). The non-group test (200) only runs after that, and
            // self is used without a null check.
            var call = Utility.FieldValueRelatedUtil.GetCallFromGlobalContact(record, "DigitalCalls") as IRecord;
            if (call == null)
            {
                self.SendInvalidError(CPSErrorCodes.ERR202500201_CallNotSelected);
                return false;
            }
            if (!call.IsDigitalGroupCall())
            {
                self.SendInvalidError(CPSErrorCodes.ERR202500200_EmergencyGroupCallContactCanOnlyBePIN);
                return false;
            }
            return true;
        }

        [HostNode(ConditionGroupConst.Valid_PrependValue, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.TETRA_DIMETRA)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.MOTOTRBO)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.APX, Version = "-08.04.00")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_RxOnly_validPrepend(INode self, string value)
        {
            var bvalid = true;
            // Only the SELECTED list value triggers the scan. Every other value returns true at
            // once.
            if (value == Consts.DESS_DIGITEMRVRTPERSIT_Lov.SELECTED.Key)
            {
                foreach (var conventional in self.GetRecSetOfTopLevel("ConventionalPersonality"))
                {
                    // The personality must be digital and referred to by at least one zone item.
                    // Any() stops at the first reference found, and personalities that no zone
                    // uses are skipped.
                    if (conventional.IsDigitalChannel() &&
                        conventional.ListAllReferFieldsInSet("ZoneItems").Any())
                    {
                        // The loop stops at the first personality that fails. Only that
                        // personality's errors are reported.
                        bvalid = RevertChannel_RxOnly_ValidPrepend_Refers(self, bvalid, conventional);
                        if (!bvalid)
                        {
                            break;
                        }
                    }
                }
            }
            return bvalid;
        }

        private static bool RevertChannel_RxOnly_ValidPrepend_Refers(INode self, bool bvalid, IRecord cnv)
        {
            // Both checks run even when the RX-only check fails, so a single personality can
            // report 108 and 110 together.
            if (cnv.GetChildNotNull<IBoolField>("CP_RXONLYEN").Value)
            {
                bvalid = false;
                self.SendInvalidError(CPSErrorCodes.ERR202500108_CannotSelectDirectVoiceWithRxOnly);
            }

            if (!RevertChannel_RxOnly_ValidPrepend_GroupCall(self, cnv))
            {
                bvalid = false;
            }

            return bvalid;
        }

        private static bool RevertChannel_RxOnly_ValidPrepend_GroupCall(INode self, IRecord cnv)
        {
            var receiveCallList = cnv.GetFieldNotNull<IRefField>("CP_UKPPERS");
            // A prepended value and a non-group selected call both report the same code, 110.
            if (receiveCallList.IsValuePrepend)
            {
                self.SendInvalidError(CPSErrorCodes.ERR202500110_CannotSelectDirectVoiceWithPinAsReceiveCallIfConventionalNotInChannel);
                return false;
            }
            var selectedCall = receiveCallList.SelRecord;
            // A list with no selected record, or one whose call does not resolve to DigitalCalls,
            // passes.
            if (selectedCall != null)
            {
                var call = Utility.FieldValueRelatedUtil.GetCallFromGlobalContact(selectedCall, "DigitalCalls") as IRecord;
                if ((call != null) && (!call.IsDigitalGroupCall()))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202500110_CannotSelectDirectVoiceWithPinAsReceiveCallIfConventionalNotInChannel);
                    return false;
                }
            }
            return true;
        }

        [HostNode(ConditionGroupConst.Valid_PrependValue, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.TETRA_DIMETRA)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.MOTOTRBO)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.APX, Version = "-08.04.00")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_opTrk_validPrepend(INode self, string value)
        {
            var bvalid = true;

            if (value == Consts.DESS_DIGITEMRVRTPERSIT_Lov.SELECTED.Key)
            {
                foreach (var conventional in self.GetRecSetOfTopLevel("ConventionalPersonality"))
                {
                    // Unlike the RX-only prepend rule, zone references are not checked here. Any
                    // digital personality with optional trunk enabled fails with 109, and the scan
                    // stops at the first one.
                    if (conventional.IsDigitalChannel() &&
                        conventional.GetChildNotNull<IBoolField>("CP_OBTRUNKMODE").IsBoolFieldEnabled())
                    {
                        bvalid = false;
                        self.SendInvalidError(CPSErrorCodes.ERR202500109_CannotSelectDirectVoiceWithOptionalTrunk);
                        break;
                    }
                }
            }
            return bvalid;
        }

        [HostNode(ConditionGroupConst.Valid_PrependValue, "DESS_DIGITEMRVRTPERSIT")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("VirtualRadioModel")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.TETRA_DIMETRA)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.MOTOTRBO)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.APX, Version = "-08.04.00")]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool RevertChannel_validPrepend(INode self, string value)
        {
            var bvalid = true;
            // Choosing NONE is checked only while the sibling alarm type is not the disabled key.
            // With alarms disabled, NONE always passes.
            if (value == Consts.DESS_DIGITEMRVRTPERSIT_Lov.NONE.Key)
            {
                var emergency = self.GetSiblingNotNull<IListField>("DESS_EMGCYALRMTYPE");
                if (emergency.Value != Consts.DESS_EMGCYALRMTYPE_Lov.STR_DISABLED.Key)
                {
                    // Each zone's ZoneItems set is scanned in turn, and the loop stops at the
                    // first zone that holds a usable revert channel.
                    foreach (var zone in self.GetRecSetOfTopLevel("Zone"))
                    {
                        var zoneitems = zone.GetChildNotNull<IRecSet>("ZoneItems");
                        bvalid = RevertChannel_ValidPrepend_Zone(self, zoneitems);
                        if (!bvalid)
                        {
                            break;
                        }
                    }
                }
            }
            return bvalid;
        }

        /// <summary>
        /// A zone item that passes both record rules is a usable revert channel. The rules run with
        /// no node to report on, so only the NONE error can be reported here.
        /// </summary>
        private static bool RevertChannel_ValidPrepend_Zone(INode self, IRecSet ZoneItems)
        {
            var bvalid = true;
            foreach (var zoneitem in ZoneItems)
            {
                // The null node keeps both record rules silent, and && skips the trunk check when
                // the first rule fails. For example, an item referring to a digital, non-RX-only
                // personality whose receive list selects a group call, with optional trunk off,
                // passes both rules and raises 107.
                if (RevertChannel_ValidRecord(null, zoneitem) &&
                    RevertChannel_OptionalTrunk_ValidRecord(null, zoneitem))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR202500107_CannotSelectDirectVoiceWithRevertChannel);
                    bvalid = false;
                    break;
                }
            }
            return bvalid;
        }

        [HostNode(ConditionGroupConst.Valid, "DESS_ALIAS")]
        [ReferSet("VirtualRadioModel")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = CommonDBConstants.ProductFamily.MOTOTRBO)]
#pragma warning disable CS3001 // Argument type is not CLS-compliant
        [UsedImplicitly]
#pragma warning restore CS3001 // Argument type is not CLS-compliant
        public static bool SystemNameValid(INode self)
        {
            // If no model in the VirtualRadioModel set satisfies IsAnyTonga, the alias is accepted
            // without inspection.
            if (!Utility.DeviceRelatedUtil.IsAnyTonga(Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(self)))
            {
                return true;
            }

            // Otherwise the node's own string value must satisfy IsTongaAliasValid, or error
            // 200000000 is reported.
            if (!Utility.DeviceRelatedUtil.IsTongaAliasValid(self.Cast<IStrField>().Value))
            {
                self.SendInvalidError(CPSErrorCodes.ERR200000000_SystemNameInvalidFortongaModel);
                return false;
            }

            return true;
        }
    }
}
