/*
 * Validation and visibility rules for conventional channel (personality) records, each attached
 * through HostNodeAttribute to a field or record-set id and given the record sets named in its
 * ReferSetAttribute. Most rules read the edited node's siblings or the first record of a top-level
 * set such as the radio model, options, accessories or phone system, then test the candidate value
 * or referenced record. A rejection calls SendInvalidError with an error code before returning
 * false, while visibility rules return true to show the field. The two matrix-repeater checks
 * share a private group test that counts other records of the same set whose channel type falls in
 * the same group. The add precheck passes no record, so every existing record counts; record
 * validation passes the record itself, so it is left out.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_External
    {
        #region Phone Gateway Enable

        /// <summary>
        /// One method answers both Visible and Applicable for the phone gateway field. It returns
        /// false only when the channel is the linked Capacity Plus voice type and the device is an
        /// 8M repeater.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Visible, "CP_PHONEGWEN")]
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Applicable, "CP_PHONEGWEN")]
        [ReferSetAttribute("Radios")]
        [ReferSetAttribute("DeviceInfo")]
        [ReferSetAttribute("VirtualRadioModel")]
        public static bool PhoneGateway_FlashSize_Visible(INode self)
        {
            bool isCondition1 = FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV });
            IRecSet refRSRadios = self.GetRecSetOfTopLevel(Radios_Constants.RecordSetName);
            IRecSet refRSVirtualRadioModel = self.GetRecSetOfTopLevel(VirtualRadioModel_Constants.RecordSetName);
            bool isCondition2 = DeviceRelatedUtil.Is8MRepeater(refRSRadios, refRSVirtualRadioModel);
            // Both conditions must hold to hide the field; an 8M repeater on any other channel
            // type still returns true.
            if (isCondition1 && isCondition2)
            {
                return false;
            }

            return true;
        }

        #endregion Phone Gateway Enable

        /// <summary>
        /// Three checks run in order, and the first that fails reports its own error code. A second
        /// method below is also registered for item validation of this field.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_ItemValue, "CP_CHNLBWDTH")]
        [ReferSetAttribute("VirtualRadioModel")]
        [ReferSetAttribute("Radios")]
        public static bool ChannelBandwidth_kHz_Valid(INode self, string item)
        {
            // Each set's first record is read by index, so the model and radio sets are expected
            // to hold at least one record.
            IRecord refVirtualRadioModel = self.GetRecSetOfTopLevel(VirtualRadioModel_Constants.RecordSetName)[0];
            IRecord r = self.GetRecSetOfTopLevel("Radios")[0];
            // Without the FD_20KHZBWCPB capability the 20 kHz item is rejected before any model
            // test runs.
            if (!((IBoolField)r.GetChild("FD_20KHZBWCPB")).Value)
            {
                if (item == CP_CHNLBWDTH_Lov.STR_20KHZ.Key)
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001501);
                    return false;
                }
            }

            bool bIsBandit = DeviceRelatedUtil.IsBandit(refVirtualRadioModel);
            bool bIsVHF = DeviceRelatedUtil.IsVHF(refVirtualRadioModel);
            bool bIsAbaco = DeviceRelatedUtil.IsAbaco(refVirtualRadioModel);
            bool bIsAndros = DeviceRelatedUtil.IsAndros(refVirtualRadioModel);
            bool bIsInagua = DeviceRelatedUtil.IsInagua(refVirtualRadioModel);

            // For these model families on VHF only the combined items (12.5/15 and 25/30) may be
            // picked, and elsewhere only the plain ones. For example, an Abaco VHF model picking
            // 12.5 kHz gets 21001502, while a non-VHF Abaco picking 12.5/15 kHz gets 21001503. The
            // 20 kHz item is untouched by either branch.
            if ((bIsBandit||bIsAbaco||bIsAndros || bIsInagua) && bIsVHF)
            {
                if (item == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key || item == CP_CHNLBWDTH_Lov.STR_25KHZ.Key)
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001502);
                    return false;
                }
            }
            else
            {
                if (item == CP_CHNLBWDTH_Lov.STR_12PT5_15_KHZ.Key || item == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key)
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001503);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Wide-bandwidth items (20, 25 and 25/30 kHz) are refused on models that IsNA25KhzModel
        /// flags unless the OPTIONS_NA_TRBOCPS_25KHZ option is enabled.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_ItemValue, "CP_CHNLBWDTH")]
        [ReferSetAttribute("VirtualRadioModel")]
        [ReferSetAttribute("VirtualRadioOptions")]
        public static bool ChannelBandwidth_kHz_Par_Valid(INode self, string item)
        {
            IRecord refVirtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IRecord virtualRadioOptions = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];

            bool isNA25KhzModel = DeviceRelatedUtil.IsNA25KhzModel(refVirtualRadioModel);
            IBoolField na25KhzOption = (IBoolField)(virtualRadioOptions.GetField("OPTIONS_NA_TRBOCPS_25KHZ"));
            // With the option enabled, or on any other model, this rule accepts every item.
            if (isNA25KhzModel && (!na25KhzOption.Value))
            {
                if (item == CP_CHNLBWDTH_Lov.STR_20KHZ.Key || item == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key || item == CP_CHNLBWDTH_Lov.STR_25KHZ.Key)
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001505);
                    return false;
                }
            }
            return true;
        }


        #region Scan RoamList Scan
        /// <summary>
        /// refRecord is the record the roam list field would point to, and only records from the
        /// ScanItems set are tested; records of other sets pass.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_Record, "CP_SCNROAMLISTIT")]
        [ReferSetAttribute("ScanItems")]
        public static bool Scan_RoamList_ValidRecord(INode self, IRecord refRecord)
        {
            IListField typeListField = ((IListField)self.GetSibling("CP_PERSTYPE"));

            // The channel type picks the forbidden scan list type: 6.25 digital channels refuse
            // vote scan lists and analog channels refuse priority scan lists. Any other channel
            // type accepts every list.
            if (typeListField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                if (refRecord.RecSet.Name == ScanItems_Fields.RecordSetName)
                {
                    IListField scanListTypeField = (IListField)(refRecord.GetField("SP_SCLSTTYPE"));

                    if (scanListTypeField.Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
                    {
                        self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001201);
                        return false;
                    }
                }
            }
            else if (typeListField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                if (refRecord.RecSet.Name == ScanItems_Fields.RecordSetName)
                {
                    IListField scanListTypeField = (IListField)(refRecord.GetField("SP_SCLSTTYPE"));

                    if (scanListTypeField.Value == SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key)
                    {
                        self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001202);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion


        #region Valid Contact Name
        /// <summary>
        /// A contact is accepted only if it resolves to a call in the call set that fits the
        /// channel type, and that call's type passes a bit-mask test.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_Record, "CP_UKPPERS")]
        [ReferSetAttribute("PCRContacts", Optional = true)]
        [ReferSetAttribute("DigitalCalls", Optional = true)]
        [ReferSetAttribute("CapacityPlusCalls", Optional = true)]
        [ReferSetAttribute("DMR3Systems", Optional = true)]
        public static bool ContactName_ValidRecord(INode self, IRecord refRecord)
        {
            #region Type Check

            // The channel type comes from the parent record. Digital 6.25 and DMR3 trunking
            // channels look contacts up in DigitalCalls, and both Capacity Plus system types use
            // CapacityPlusCalls.
            string channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            string callRefrRecordSetName = null;
            if ((channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) || channelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                callRefrRecordSetName = ContactName_SubRefields.DigitalCalls;
            }
            else if ((channelType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key)
                || (channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key))
            {
                callRefrRecordSetName = ContactName_SubRefields.CapacityPlusCalls;
            }

            // Any other channel type leaves the set name null and is rejected with 21001601.
            if (callRefrRecordSetName == null)
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001601);
                return false;
            }

            #endregion

            // A contact with no call in the chosen set gets the same error code as a call whose
            // type fails the mask test.
            INode callItem = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, callRefrRecordSetName);
            if (callItem == null)
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001602);
                return false;
            }

            // The call type is combined from a call-type and a route-type field, whose names
            // differ between the two sets. The default branch cannot be reached here because the
            // set name is one of the two cases.
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            switch (callRefrRecordSetName)
            {
                case ContactName_SubRefields.DigitalCalls:
                    {
                        callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(callItem, "DU_CALLTYPE", "DU_ROUTETYPE");
                        break;
                    }
                case ContactName_SubRefields.CapacityPlusCalls:
                    {
                        callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(callItem, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                        break;
                    }
                default:
                    break;
            }

            // DMR3 trunking channels get an extra system check and the wider 0xE07 mask; all other
            // channel types use 0x207.
            if (channelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                IRefField dmr3SystemsRefField = self.GetSibling("CP_DMR3SYSTEM") as IRefField;
                // The system check runs only when a DMR3 system is selected; with none selected,
                // only the mask test applies.
                if (dmr3SystemsRefField.SelRecord != null)
                {
                    IListField fneTypeListField = dmr3SystemsRefField.SelRecord.GetChild("DMR3SYS_FNETYPE") as IListField;
                    string digitalCallType = ((IListField)callItem.GetField("DU_CALLTYPE")).Value;
                    int digitalCallID = ((IIntegerField)callItem.GetField("DU_CALLLSTID")).Value;
                    // The DU_ field names are read directly because DMR3 channels always resolve
                    // in DigitalCalls. A multisite call is refused on a non-MSI system unless its
                    // list id equals 0xFFFFFE.
                    bool conditionDMR3SysteDigitalCall = fneTypeListField.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key
                                                      && digitalCallType == DU_CALLTYPE_Lov.MULTISITECALL.Key
                                                      && digitalCallID != 0xFFFFFE;
                    if (conditionDMR3SysteDigitalCall == true)
                    {
                        self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001605);
                        return false;
                    }
                }

                const int withoutPCR = 0xE07;
                // The call type passes only when its bits are a subset of the mask, so masking
                // changes nothing. For example, a type of 0x3 passes because 0x3 & 0xE07 is 0x3,
                // while 0x8 fails because 0x8 & 0xE07 is 0. None is rejected separately, before
                // the mask test.
                if ((callType == DigitalOrCapacityPlusCallType.None) || (((int)callType & withoutPCR) != (int)callType))
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001602);
                    return false;
                }
            }

            else if ((callType == DigitalOrCapacityPlusCallType.None) || (((int)callType & 0x207) != (int)callType))
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21001602);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Returns the list value of the named field on the first Accessories record.
        /// </summary>
        private static string GetAudioType(INode self, string fieldName)
        {
            var audioEnhancement = (IListField)(self.GetRecSetOfTopLevel("Accessories")[0].GetField(fieldName));
            return audioEnhancement.Value;
        }
        #region Audio Enhancement
        /// <summary>
        /// Repeater variant for the LSTYPE product family. Companding and hear-clear are refused
        /// when the repeater audio type makes the audio flat, and which flat value matters depends
        /// on the model.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_ItemValue, "CP_HCS")]
        [ReferSetAttribute("Accessories")]
        [ReferSetAttribute("VirtualRadioModel")]
        [ProductCPVersionAttribute(Product = ProductFamily.LSTYPE)]
        public static bool AudioEnhancement_Rep_ValidItem(INode self, string value)
        {
            IRecord refVirtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isBandit = DeviceRelatedUtil.IsBandit(refVirtualRadioModel);
            bool isAndros = DeviceRelatedUtil.IsAndros(refVirtualRadioModel);
            // Bandit and Andros models are only tested against RXTXFLAT. Because of the else-if
            // they never reach the FLATUA test, so FLATUA with companding is accepted on them.
            if (isBandit || isAndros)
            {
                if ((GetAudioType(self, "BR_RPTRAUDIOTYPE") == BR_RPTRAUDIOTYPE_Lov.RXTXFLAT.Key)
                    && ((value == CP_HCS_Lov.COMPANDING.Key) || (value == CP_HCS_Lov.HEARCLEAR.Key)))
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21002701);
                    return false;
                }
            }

            else if ((GetAudioType(self, "BR_RPTRAUDIOTYPE") == BR_RPTRAUDIOTYPE_Lov.FLATUA.Key))
            {
                if (value == CP_HCS_Lov.COMPANDING.Key || value == CP_HCS_Lov.HEARCLEAR.Key)
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21002702);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Subscriber variant for the PMTYPE product family. Mobile subscriber models whose receive
        /// audio type AC_RXAUDTYP is FLATUA refuse companding and hear-clear.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_ItemValue, "CP_HCS")]
        [ReferSetAttribute("Accessories")]
        [ReferSetAttribute("VirtualRadioModel")]
        [ProductCPVersionAttribute(Product = ProductFamily.PMTYPE)]
        public static bool AudioEnhancement_MatPar_ValidItem(INode self, string value)
        {
            IRecord refVirtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if ((DeviceRelatedUtil.IsMobileSubscriber(refVirtualRadioModel))
                && (GetAudioType(self, "AC_RXAUDTYP") == AC_RXAUDTYP_Lov.FLATUA.Key))
            {
                if ((value == CP_HCS_Lov.COMPANDING.Key) || (value == CP_HCS_Lov.HEARCLEAR.Key))
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21002703);
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region PreferLevel & ChannelID
        /// <summary>
        /// One method serves Visible and Applicable for both slot channel-number fields. They are
        /// hidden only on an 8M repeater whose channel is a linked Capacity Plus voice or data
        /// type.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Applicable, "CP_CAPPLUSCHANNUMSLOT2")]
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Applicable, "CP_CAPPLUSCHANNUMSLOT1")]
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Visible, "CP_CAPPLUSCHANNUMSLOT2")]
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Visible, "CP_CAPPLUSCHANNUMSLOT1")]
        [ReferSetAttribute("Radios")]
        [ReferSetAttribute("DeviceInfo")]
        [ReferSetAttribute("VirtualRadioModel")]
        public static bool Slot2ChannelID_8M_Visible(INode self)
        {
            IRecSet refRSRadios = self.GetRecSetOfTopLevel(Radios_Constants.RecordSetName);
            IRecSet refRSVirtualRadioModel = self.GetRecSetOfTopLevel(VirtualRadioModel_Constants.RecordSetName);

            bool is8MRepeater = DeviceRelatedUtil.Is8MRepeater(refRSRadios, refRSVirtualRadioModel);

            return !is8MRepeater || !FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV });
        }

        /// <summary>
        /// Unlike the slot channel numbers, the preference level is hidden only for linked voice
        /// channels, so linked data channels on an 8M repeater still show it.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Applicable, "CP_CAPPLUSPREFLEV")]
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Visible, "CP_CAPPLUSPREFLEV")]
        [ReferSetAttribute("Radios")]
        [ReferSetAttribute("DeviceInfo")]
        [ReferSetAttribute("VirtualRadioModel")]
        public static bool PreferenceLevel_8M_Visible(INode self)
        {
            IRecSet refRSRadios = self.GetRecSetOfTopLevel(Radios_Constants.RecordSetName);
            IRecSet refRSVirtualRadioModel = self.GetRecSetOfTopLevel(VirtualRadioModel_Constants.RecordSetName);

            bool is8MRepeater = DeviceRelatedUtil.Is8MRepeater(refRSRadios, refRSVirtualRadioModel);

            return !is8MRepeater || !FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV });
        }
        #endregion

        #region MatrixRepeaterRepeaterValidation
        /// <summary>
        /// Runs before a record is added to the set. The new record's type arrives as a key/value
        /// pair, and any key other than CP_PERSTYPE throws NotSupportedException.
        /// </summary>
        [HostNodeAttribute("AddPrecheckByType", "RecSet")]
        [ReferSetAttribute("ConventionalPersonality")]
        [ProductCPVersionAttribute(Product = ProductFamily.LSTYPE)]
        public static bool MatrixRepeaterConventionalPersonality_CapacityPlus_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            if (weakType.Key != "CP_PERSTYPE")
            {
                throw new System.NotSupportedException();
            }

            string toAddType = weakType.Value.ToString();
            // self is the record set itself. Passing null as the record makes every existing
            // record count against the new type.
            return MatrixRepeaterSingleCapacityPlusDataVoiceCheck(self as IRecSet, null, toAddType);
        }

        /// <summary>
        /// Validates an existing record by its own channel type. The record is passed so that it
        /// does not count against itself.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid, PluginAttributeNames.Items.Step.Record)]
        [ReferSetAttribute("ConventionalPersonality")]
        [ProductCPVersionAttribute(Product = ProductFamily.LSTYPE)]
        public static bool MatrixRepeaterConventionalPersonality_CapacityPlus_Invalid(INode node)
        {
            IRecord currentRecord = node as IRecord;

            string toAddType = ((IListField)currentRecord.GetField("CP_PERSTYPE")).Value;
            if (!MatrixRepeaterSingleCapacityPlusDataVoiceCheck(currentRecord.RecSet, currentRecord, toAddType))
            {
                //当一个DsRepeater中的CapacityPlus/LinkedCapacity类型的物理通道同时包含Data和Voice两个类型的时候无效。
                node.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21015003);
                return false;
            }
            return true;
        }
        #endregion

        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_Record, "CP_DMR3Sites")]
        [ReferSetAttribute("DMR3Systems")]
        [ReferSetAttribute("DMR3Sites")]
        public static bool CP_DMRSites_Invalid(INode self, IRecord refRec)
        {
            // Only site-list records of type RFSITE may be referenced; every other list type is
            // rejected.
            if (((IListField)refRec.GetChild("SLIST_TYPE")).Value == SLIST_TYPE_Lov.RFSITE.Key)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21021002);
                return false;
            }
        }

        /// <summary>
        /// A system reference is valid only if the first site-selection record has an item whose
        /// SS_SYSTEM field points at the system's UUID.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_Record, "CP_DMR3SYSTEM")]
        [ReferSetAttribute("PCRContacts", Optional = true)]
        [ReferSetAttribute("DMR3Systems", Optional = true)]
        [ReferSetAttribute("DMR3SiteSelection", Optional = true)]
        [ReferSetAttribute("DMR3SiteSelectionItems", Optional = true)]
        [ProductCPVersionAttribute(Product = ProductFamily.DDTYPE)]
        public static bool CP_DMRSystem_Invalid(INode self, IRecord refRec)
        {
            IRecSet refRSDMR3SiteSelection = refRec.GetRecSetOfTopLevel(DMR3SiteSelection_Constants.RecordSetName);
            // A missing first site-selection record and a system absent from its items both report
            // 21030002.
            if (refRSDMR3SiteSelection[0] == null)
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21030002);
                return false;
            }
            else if (!refRSDMR3SiteSelection[0].GetRecSetFromSelf(DMR3SiteSelectionItems_Constants.RecordSetName)
                                                            .Any(a => ((IRefField)a
                                                                                .GetField("SS_SYSTEM")).Value == refRec.UUID))
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21030002);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Voice channels pass at once. Any other DMR3 channel that enables the GPS slot on either
        /// slot needs the OPTIONS_CFS_ENHGPS option.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_Record, "CP_DMR3Channels")]
        [ReferSetAttribute(RecordSet_VirtualRadioOptions.RecordSetName)]
        [ReferSetAttribute(ConventionalPersonality_Fields.RecordSetName_DMR3Channels)]
        [ProductCPVersionAttribute(Product = ProductFamily.LSTYPE)]
        public static bool DMR3Channels_InValid(INode self, IRecord refRec)
        {
            if (((IListField)refRec.GetField("DMR3CHAN_TYPE")).Value == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
            {
                return true;
            }

            IBoolField option = (IBoolField)(self.GetRecSetOfTopLevel(RecordSet_VirtualRadioOptions.RecordSetName)[0].GetField(
                                    "OPTIONS_CFS_ENHGPS"));

            bool slot1Enabled = ((IBoolField)(refRec.GetField("S1SCHGPSSLTEN"))).Value;
            bool slot2Enabled = ((IBoolField)(refRec.GetField("S2SCHGPSSLTEN"))).Value;

            // For example, with slot 1 enabled, slot 2 disabled and the option off, the channel is
            // rejected with 21030004.
            if ((slot1Enabled||slot2Enabled) && (!option.Value))
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21030004);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Allows at most one record per group across the set. For example, if the set already
        /// holds a Capacity Plus voice channel, adding a Capacity Plus data channel or a second
        /// voice channel counts 1 and fails. Adding a linked voice channel checks a different group
        /// and passes, and types that fall in no group always pass.
        /// </summary>
        private static bool MatrixRepeaterSingleCapacityPlusDataVoiceCheck(IRecSet recSet, IRecord record, string toCheckChannelType)
        {
            string[][] capacityPlusTypeGroups = new string[][]
            {
                new[]{CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key,CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key},
                new[]{CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key,CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key},
                new[]{CP_PERSTYPE_Lov.DMR3TRUNKING.Key,CP_PERSTYPE_Lov.DMR3TRUNKING.Key}//only one type allowed for dmr3 channel.
            };

            foreach (var capacityPlusTypeGroup in capacityPlusTypeGroups)
            {
                if (capacityPlusTypeGroup.Contains(toCheckChannelType))
                {
                    int dataVoiceCount = CountOfOtherRecordsWithFieldValues(recSet, record,
                        "CP_PERSTYPE", capacityPlusTypeGroup);

                    if (dataVoiceCount > 0)
                    {
                        //说明当前recordset中已经存在某个CapacityPlus/LinkedCapacity类型的物理通道，而且该类型通道类型类型已经包含了Voice和Data
                        return false;
                    }
                    // Only the first group that holds the type is counted; the groups share no
                    // keys, so at most one matches.
                    break;
                }

            }
            return true;
        }

        /// <summary>
        /// Warns rather than blocks: the method returns true in every case and only registers or
        /// clears a warning message on the node.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid, PluginAttributeNames.Items.Step.Record)]
        [ReferSetAttribute("ConventionalPersonality")]
        [ReferSetAttribute("LinkEstablishment")]
        [ProductCPVersionAttribute(Product = ProductFamily.LSTYPE)]
        [ConsExceptionAttribute(Source = ConsExceptionType.Record)]
        public static bool RepeaterConventionalPersonality_ChannelTypeForLinkTypeCheck(INode node)
        {
            IListField channelTypeField = ((IListField)node.GetField("CP_PERSTYPE"));
            if (channelTypeField.Value == CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key
                || channelTypeField.Value == CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key
                || channelTypeField.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key
                || channelTypeField.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key)
            {
                IRecord linkEstablishmentRecord = node.GetRecSetOfTopLevel("LinkEstablishment")[0];
                // With no link-establishment record the message state is left as it was.
                if (linkEstablishmentRecord != null)
                {
                    string repeaterType = ((IListField)linkEstablishmentRecord.GetField(
                                                        "MTST_REPEATERTYPE")).Value;

                    // Capacity Plus channels need the repeater to be a multisite controller or
                    // peer. Any other repeater type registers warning 21030001, and a valid type
                    // clears a previous warning.
                    if (repeaterType != MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key && repeaterType != MTST_REPEATERTYPE_Lov.MSPEER.Key)
                    {
                        node.RegisterConcreteMessage(MessageLevel.Warning, ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21030001);
                    }
                    else
                    {
                        node.UnRegisterConcreteMessage();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Counts records in recSet, other than record, whose list field fieldID holds one of
        /// strValues. Records are compared by reference, so a null record excludes nothing.
        /// </summary>
        private static int CountOfOtherRecordsWithFieldValues(IRecSet recSet, IRecord record, string fieldID, IList<string> strValues)
        {
            int count = 0;
            for (int i = 0; i < recSet.TotalNum; i++)
            {
                if (record != recSet[i])
                {
                    IListField channelTypeField = ((IListField)recSet[i].GetField(fieldID));
                    if (strValues.Contains(channelTypeField.Value))
                        count++;
                }
            }
            return count;
        }

        #region 通道检查

        /// <summary>
        /// 检查当前通道是否被引用
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid, PluginAttributeNames.Items.Step.Record)]
        [ReferSetAttribute("Zone")]
        [ReferSetAttribute("ZoneItems")]
        [ReferSetAttribute("ConventionalPersonality")]
        public static bool UnReferredChannel(INode node)
        {
            // A channel that no ZoneItems field refers to is invalid, which makes every channel
            // belong to at least one zone.
            IRecord currentRecord = node as IRecord;

            if (currentRecord.ListAllReferFieldsInSet(ZoneItemsConstants.RecordSetName).Count() < 1)
            {
                currentRecord.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21014001);
                return false;
            }

            return true;
        }

        #endregion

        #region PhoneGatway

        /// <summary>
        /// Only 6.25 digital channels are restricted, and every other channel type accepts any
        /// gateway value.
        /// </summary>
        [HostNodeAttribute(PluginAttributeNames.Items.HostNode.Valid_ItemValue, "CP_PHONEGWEN")]
        [ReferSetAttribute("PhoneSystem")]
        public static bool PhoneGateway_Valid(INode self, string value)
        {
            IListField typeListField = ((IListField)self.GetSibling("CP_PERSTYPE"));
            IBoolField brpcDPPPreCfgEn = (IBoolField)(self.GetRecSetOfTopLevel(RecordSet_PhoneSystem.RecordSetName)[0]
                                                            .GetField("BRPC_DPPPRECFGEN")); 

            // The pre-configuration flag on the first PhoneSystem record picks the forbidden
            // items. With the flag on, plain SLOT1AND2 is refused; with it off, both
            // pre-configured variants are refused. Both cases share error code 21002801.
            if (typeListField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && (brpcDPPPreCfgEn.Value== true) && (value == CP_PHONEGWEN_Lov.SLOT1AND2.Key))        
            {
                self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21002801);
                return false;
            }
            else if (typeListField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && (brpcDPPPreCfgEn.Value == false))
            {
                if ((value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF1.Key) || (value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF2.Key)) 
                {
                    self.SendInvalidError(ErrorCode_DDMS.ERR_CONVENTIONALPERSONALITY_21002801);
                    return false;
                }            
            }
            return true;
        }

        #endregion
    }
}
