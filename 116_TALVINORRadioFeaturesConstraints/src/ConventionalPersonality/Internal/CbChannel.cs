/*
 * Holds constraint rules for conventional-personality channel fields. Each public static method is
 * tied by its HostNode attributes to one or more Host field names and a rule kind (set-value
 * precheck, editable, default, prepend or item validation, visible, applicable, reference-set-type
 * list), and ProductCPVersion limits some rules to one product family. Every method gets the INode
 * being checked and decides from that node's own value or from sibling and channel fields reached
 * through it. The classes keep no state of their own. CbChannel locks a long list of fields on CB
 * channels, and ConventionalPersonalityInternal holds per-field rules, one of which also writes
 * the field's value while answering.
 */
using System.Collections.Generic;

using BL.Core.Interface;

using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Utility;

using CP_ARSPLUS_Lov = TALVINOR.RadioFeatures.Consts.CP_ARSPLUS_Lov;
using CP_EMPHASEL_Lov = TALVINOR.RadioFeatures.Consts.CP_EMPHASEL_Lov;
using CP_SLTASSGMNT_Lov = TALVINOR.RadioFeatures.Consts.CP_SLTASSGMNT_Lov;
using CP_TXDPLCDINDEX_Lov = TALVINOR.RadioFeatures.Consts.CP_TXDPLCDINDEX_Lov;

using Constants = BO.Constraints.Shared.Constants;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// Groups the rules that depend on the channel's CP_CBCHANNEL list field, that is, whether the
    /// channel is marked as a CB channel.
    /// </summary>
    [ConstraintSettingClass("ConventionalPersonality")]
    public static class CbChannel
    {
        #region 1

        [HostNode("PreCheck4SetValue", Host.CP_CVFNLITEM)]
        [ProductCPVersion(Product = ProductFamily.CapacityPlus)]
        public static bool VoiceAnnouncementFile_SetValuePrecheck(INode self, string value)
        {
            // On a channel whose CP_CBCHANNEL is CBCHANNEL, the voice announcement file may only
            // be set to the NONE key. Any other value is refused with no message. Channels that
            // are not CB channels accept every value.
            if (self.ListFieldEquals(Host.CP_CBCHANNEL, CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                if (!VA_ListItem_Lov.NONE.Key.Equals(value))
                    return false;
            }

            return true;
        }

        #endregion

        #region 2

        /// <summary>
        /// One editable rule is shared by every field listed here. Each of these fields is editable
        /// when CP_CBCHANNEL is unset or NONCBCHANNEL. On a CB channel only the three fields
        /// handled in the switch can still be edited. Adding a field to this list therefore locks
        /// it on CB channels unless a case is also added below.
        /// </summary>
        [HostNode(MethodType.Editable, Host.CP_CNVPERSALIAS)]
        [HostNode(MethodType.Editable, Host.CP_CVFNLITEM)]
        [HostNode(MethodType.Editable, Host.CP_CHNLBWDTH)]
        [HostNode(MethodType.Editable, Host.CP_625EDMEN)]
        [HostNode(MethodType.Editable, Host.CP_625EDMPRFLD)]
        [HostNode(MethodType.Editable, Host.CP_SCNROAMLISTIT)]
        [HostNode(MethodType.Editable, Host.CP_UTOSCANEN)]

        [HostNode(MethodType.Editable, Host.CP_ANSYSITEM)]
        [HostNode(MethodType.Editable, Host.CP_ADVRFAGC)]

        [HostNode(MethodType.Editable, Host.CP_TELEINTERSEL)]
        [HostNode(MethodType.Editable, Host.CP_SQUELCHPLUS)]
        [HostNode(MethodType.Editable, Host.CP_SQUELCHLEVELSETTING)]
        [HostNode(MethodType.Editable, Host.CP_WIRELINEMUTEGPIOINDEX)]
        [HostNode(MethodType.Editable, Host.CP_EMPHASEL)]
        [HostNode(MethodType.Editable, Host.CP_ARTSMODETYPE)]
        [HostNode(MethodType.Editable, Host.CP_COLORCODE)]
        [HostNode(MethodType.Editable, Host.CP_SLTASSGMNT)]
        [HostNode(MethodType.Editable, Host.CP_PHONESYSIT)]
        [HostNode(MethodType.Editable, Host.CP_ARSPLUS)]
        [HostNode(MethodType.Editable, Host.CP_SCHGPSEN)]
        [HostNode(MethodType.Editable, Host.CP_NAIPHONEEN)]
        [HostNode(MethodType.Editable, Host.CP_SCHGPSWDSZ)]
        [HostNode(MethodType.Editable, Host.CP_VOICEPRIVACYEN)]
        [HostNode(MethodType.Editable, Host.CP_ENHCPRVCYIT)]
        [HostNode(MethodType.Editable, Host.CP_AESPRVCYIT)]
        [HostNode(MethodType.Editable, Host.CP_RASDATAITEM)]
        [HostNode(MethodType.Editable, Host.CP_MANDOWNPROFILEITEM)]
        [HostNode(MethodType.Editable, Host.CP_OBTRUNKMODE)]
        [HostNode(MethodType.Editable, Host.CP_LONEWORKEN)]
        [HostNode(MethodType.Editable, Host.CP_TALKAROUNDEN)]
        [HostNode(MethodType.Editable, Host.CP_PHONEGWEN)]
        [HostNode(MethodType.Editable, Host.CP_IFFILTER)]
        [HostNode(MethodType.Editable, Host.CP_MLTSTPSNLTIND)]
        [HostNode(MethodType.Editable, Host.CP_SYSTEMCONTROLLERMODE)]
        [HostNode(MethodType.Editable, Host.CP_MLTSTSLTEN)]
        [HostNode(MethodType.Editable, Host.CP_INTRPTMSGDLY)]
        [HostNode(MethodType.Editable, Host.CP_INTRPTMSGDLY_RPTR)]
        [HostNode(MethodType.Editable, Host.CP_TEXTMESSAGETYPE)]
        [HostNode(MethodType.Editable, Host.CP_OTABMSTATUS)]
        [HostNode(MethodType.Editable, Host.CP_HCS)]
        [HostNode(MethodType.Editable, Host.CP_TXCOMPUDPIPHEADEN)]
        [HostNode(MethodType.Editable, Host.CP_LCPALATRM)]
        [HostNode(MethodType.Editable, Host.CP_LCPSTLSTIT)]
        [HostNode(MethodType.Editable, Host.CP_LCPRPTDRWACEN)]
        [HostNode(MethodType.Editable, Host.CP_CAPPLUSPREFLEV)]
        [HostNode(MethodType.Editable, Host.CP_CAPPLUSCHANNUMSLOT1)]
        [HostNode(MethodType.Editable, Host.CP_TRUNKCHANLISTIT)]
        [HostNode(MethodType.Editable, Host.CP_DATAREVCHANLISTIT)]
        [HostNode(MethodType.Editable, Host.CP_LOSTAUDTONEINTERVAL)]
        [HostNode(MethodType.Editable, Host.CP_CAPPLUSBEACONINTERVAL)]
        [HostNode(MethodType.Editable, Host.CP_MPT1327ENABLE)]
        [HostNode(MethodType.Editable, Host.CP_CNIHBTSLTN)]
        [HostNode(MethodType.Editable, Host.CP_ANALOGVOICESCRAMBLINGENABLE)]
        [HostNode(MethodType.Editable, Host.CP_FISTMICROPHONEDISABLE)]

        [HostNode(MethodType.Editable, Host.CP_RXONLYEN)]
        [HostNode(MethodType.Editable, Host.CP_SIGNALINGEMPHASIS)]
        [HostNode(MethodType.Editable, Host.CP_RXFREQ)]
        [HostNode(MethodType.Editable, Host.CP_XSQCHTY)]
        [HostNode(MethodType.Editable, Host.CP_RXDPLCDINDEX)]
        [HostNode(MethodType.Editable, Host.CP_RXDPLCD)]
        [HostNode(MethodType.Editable, Host.CP_RXDPLINV)]
        [HostNode(MethodType.Editable, Host.CP_RXTPLFREQ)]
        [HostNode(MethodType.Editable, Host.CP_RXTPLCODE)]
        [HostNode(MethodType.Editable, Host.CP_RXSIGSYSIT)]
        [HostNode(MethodType.Editable, Host.CP_RXTPLFREQINDEX)]
        [HostNode(MethodType.Editable, Host.CP_RXREFFREQ)]
        [HostNode(MethodType.Editable, Host.CP_RXSIGSQL)]
        [HostNode(MethodType.Editable, Host.CP_UNMUTETYPE)]
        [HostNode(MethodType.Editable, Host.CP_TGLISTIT)]
        [HostNode(MethodType.Editable, Host.CP_EMALRMINDEN)]
        [HostNode(MethodType.Editable, Host.CP_EMACKEN)]
        [HostNode(MethodType.Editable, Host.CP_EMCALINDEN)]
        [HostNode(MethodType.Editable, Host.CP_PLREQDATA)]

        [HostNode(MethodType.Editable, Host.CP_SQUELCHMODE)]
        [HostNode(MethodType.Editable, Host.CP_PLOVERRIDE)]

        [HostNode(MethodType.Editable, Host.CP_AUTORESETMODE)]
        [HostNode(MethodType.Editable, Host.CP_TXFREQ)]
        [HostNode(MethodType.Editable, Host.CP_TXSQCHTY)]
        [HostNode(MethodType.Editable, Host.CP_TXDPLCDINDEX)]
        [HostNode(MethodType.Editable, Host.CP_TXTDPLCD)]
        [HostNode(MethodType.Editable, Host.CP_TXDPLINV)]
        [HostNode(MethodType.Editable, Host.CP_TXTTPLFREQ)]
        [HostNode(MethodType.Editable, Host.CP_TXTPLCODE)]
        [HostNode(MethodType.Editable, Host.CP_TXSIGSYSIT)]
        [HostNode(MethodType.Editable, Host.CP_TXTPLFREQINDEX)]
        [HostNode(MethodType.Editable, Host.CP_TXREFFREQ)]
        [HostNode(MethodType.Editable, Host.CP_TOCEN)]
        [HostNode(MethodType.Editable, Host.CP_UKPPERS)]
        [HostNode(MethodType.Editable, Host.CP_EMSYSIT)]
        [HostNode(MethodType.Editable, Host.CP_VOXSTATE)]
        [HostNode(MethodType.Editable, Host.CP_REVBURST)]
        [HostNode(MethodType.Editable, Host.CP_TXPWR)]
        [HostNode(MethodType.Editable, Host.CP_TOT)]
        [HostNode(MethodType.Editable, Host.CP_TOTREKEYDELAY)]
        [HostNode(MethodType.Editable, Host.CP_VOICECALLINT)]
        [HostNode(MethodType.Editable, Host.CP_OPONTICH)]
        [HostNode(MethodType.Editable, Host.CP_CTOTTYPE)]
        [HostNode(MethodType.Editable, Host.CP_CTOTRESETDURATION)]
        [HostNode(MethodType.Editable, Host.CP_TXINHXPLEN)]
        [HostNode(MethodType.Editable, Host.CP_MYCALLADCRTR)]
        [HostNode(MethodType.Editable, Host.CP_MTSTFCCTP1RSSITHRSHD)]
        [HostNode(MethodType.Editable, Host.CP_RPTACID)]
        [HostNode(MethodType.Editable, Host.CP_ARTSTXPRD)]
        [HostNode(MethodType.Editable, Host.CP_GPSRVRTPERSIT_Zone)]
        [HostNode(MethodType.Editable, Host.CP_GPSRVRTPERSIT)]
        [HostNode(MethodType.Editable, Host.CP_PRVTCLSTPOP)]
        [HostNode(MethodType.Editable, Host.CP_DEVMEDFORINDDATACALL)]
        [HostNode(MethodType.Editable, Host.CP_LOCATIONDATADELIVERYMODE)]
        [HostNode(MethodType.Editable, Host.CP_TRTEN)]
        [HostNode(MethodType.Editable, Host.CP_CSBKDATAENABLE)]
        [HostNode(MethodType.Editable, Host.CP_PTTKEYUPMODE)]
        [HostNode(MethodType.Editable, Host.CP_PTTKEYUPTELITEM)]
        [HostNode(MethodType.Editable, Host.CP_PTTDEKEYTEL)]
        [HostNode(MethodType.Editable, Host.CP_REPEATERACCESSANDRADIOIDTEL)]
        [HostNode(MethodType.Editable, Host.CP_RADIOIDTEL)]
        [HostNode(MethodType.Editable, Host.CP_ENCODEHOLDTIME)]
        [HostNode(MethodType.Editable, Host.CP_TXADMITCRIANOTAPPLYINAUTORESET)]
        [HostNode(MethodType.Editable, Host.CP_TXINHQUKKOVRDEN)]
        [HostNode(MethodType.Editable, Host.CP_HOTKEYPAD)]
        [HostNode(MethodType.Editable, Host.CP_CALLBUTTON1KEYUPTEL)]
        [HostNode(MethodType.Editable, Host.CP_CALLBUTTON2KEYUPTEL)]
        [HostNode(MethodType.Editable, Host.CP_CALLBUTTON3KEYUPTEL)]
        [HostNode(MethodType.Editable, Host.CP_CALLBUTTON4KEYUPTEL)]
        [HostNode(MethodType.Editable, Host.CP_CALLBUTTON5KEYUPTEL)]
        [HostNode(MethodType.Editable, Host.CP_CALLBUTTON6KEYUPTEL)]
        [HostNode(MethodType.Editable, Host.CP_DISCONTEL)]
        [HostNode(MethodType.Editable, Host.CP_SIDETONE)]
        [HostNode(MethodType.Editable, Host.CP_AUTHORISATION)]
        [HostNode(MethodType.Editable, Host.CP_AUTORESETDEAUTHOR)]
        [HostNode(MethodType.Editable, Host.CP_DMR3SYSTEM)]
        [HostNode(MethodType.Editable, Host.CP_DMR3Sites)]
        [HostNode(MethodType.Editable, Host.CP_DMR3Channels)]
        [HostNode(MethodType.Editable, Host.CP_RFCOMONENTROLE)]
        [HostNode(MethodType.Editable, Host.CP_PHYSICALCHANNELNUMBER)]
        [HostNode(MethodType.Editable, Host.CP_TELEMETRYVIO1GPOLEVEL)]
        [HostNode(MethodType.Editable, Host.CP_TELEMETRYVIO2GPOLEVEL)]
        [HostNode(MethodType.Editable, Host.CP_TELEMETRYVIO3GPOLEVEL)]
        [HostNode(MethodType.Editable, Host.CP_TELEMETRYVIO4GPOLEVEL)]
        [HostNode(MethodType.Editable, Host.CP_TELEMETRYVIO5GPOLEVEL)]
        public static bool CBChannelField_Editable(INode self)
        {
            // A null CB-channel selection counts as a normal channel, so fields stay editable
            // before that list field exists or has a value.
            if (self.ListFieldIsNullOrEquals(Host.CP_CBCHANNEL, CP_CBCHANNEL_Lov.NONCBCHANNEL.Key))
            {
                return true;
            }

            // self.Name is the host name of the field being asked about, so each case below is the
            // rule for one specific field on a CB channel.
            switch (self.Name)
            {
                case Host.CP_SCNROAMLISTIT:
                    return true;
                // Auto scan is editable only when the scan/roam list sibling points at a real list
                // rather than the NONE key. The compare is ordinal, so the keys must match
                // exactly, case included. GetSiblingNotNull implies the scan list sibling is
                // expected to exist on every channel that has this field.
                case Host.CP_UTOSCANEN:
                    {
                        string listItem =
                            self.GetSiblingNotNull<IRefField>(Host.CP_SCNROAMLISTIT).Value;
                        return ConstraintsUtility.NotEqualsOrdinal(listItem, ScanItems_Lov.NONE.Key);
                    }
                case Host.CP_TALKAROUNDEN:
                    {
                        // Drops the first seven characters of the channel alias and parses the
                        // rest as an integer using invariant culture. For example, an alias of
                        // seven fixed characters followed by "42" gives 42. An alias shorter than
                        // seven characters makes Remove throw, and a remainder that is not an
                        // integer makes int.Parse throw; in both cases nothing is returned.
                        var result = int.Parse(self.GetSiblingNotNull<IStrField>(Host.CP_CNVPERSALIAS).Value.Remove(0, 7), System.Globalization.NumberFormatInfo.InvariantInfo);
                        // Talkaround stays editable only for numbers 1 to 8 or 41 to 48, both ends
                        // included. For example, 8 and 41 give true, while 9, 40 and 49 give
                        // false.
                        if (result >= 1 && result <= 8)
                        {
                            return true;
                        }
                        else if (result >= 41 && result <= 48)
                        {
                            return true;
                        }

                        return false;
                    }
                default:
                    // Every other listed field is locked on a CB channel.
                    return false;
            }
        }

        #endregion
    }


    /// <summary>
    /// Per-field rules for the conventional personality, registered under the shared
    /// ConventionalPersonality constant rather than a literal.
    /// </summary>
    [ConstraintSettingClass(Constants.ConventionalPersonality)]
    public static class ConventionalPersonalityInternal
    {
        [HostNode("PreCheck4SetValue", Host.CP_CNVPERSALIAS)]
        public static bool ChannelName_PreCheck(INode self, string value)
        {
            // Refuses a null, empty or whitespace-only name, or one whose character count is above
            // Constants.ChannelName16Byte. Length counts UTF-16 characters, not encoded bytes. A
            // fatal volatile message is posted and false is returned, which blocks the value from
            // being set.
            if (string.IsNullOrWhiteSpace(value) || value.Length > Constants.ChannelName16Byte)
            {
                self.PostVolatileMessage(MessageLevel.Fatal, CPSErrorCodes.InvalidChannelName);
                return false;
            }

            return true;
        }


        [HostNode(MethodType.Default, Host.CP_PTTKEYUPTELITEM)]
        [HostNode(MethodType.Default, Host.CP_REPEATERACCESSANDRADIOIDTEL)]
        [HostNode(MethodType.Default, Host.CP_RADIOIDTEL)]
        public static string PTTKeyupEncode_Default(INode self)
        {
            // In a 5-tone channel the default is the number of prepended reference keys written as
            // invariant text. For example, three prepend keys give "3". Outside 5-tone channels
            // the field keeps its original default. SiteList_Default and VoiceList_Default follow
            // the same pattern for LCP and CPC channels.
            var dataField = self.Cast<IRefField>();
            if (dataField.IsIn5ToneChannel())
            {
                return dataField.PrependKeys.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            else
            {
                return dataField.DefaultOriginal;
            }
        }


        [HostNode(MethodType.Editable, Host.CP_LIPDATABEARERSERVICE)]
        public static bool LipDataBearerService_Editable(INode self)
        {
            // Editable while the location-protocol-selection bool field is unset or enabled. It is
            // locked only when that field is explicitly disabled.
            return self.IsBoolFieldNullOrEnabled(Host.CP_LOCATIONPROTOCOLSELECTION);
        }
        #region CP_LCPSTLSTIT


        [HostNode(MethodType.Default, Host.CP_LCPSTLSTIT)]
        public static string SiteList_Default(INode self)
        {
            // Same count-as-default pattern as the PTT keyup rule, applied only when the field
            // sits in an LCP channel.
            var dataField = self.Cast<IRefField>();
            if (dataField.IsInLcpChannel())
            {
                return dataField.PrependKeys.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            else
            {
                return dataField.DefaultOriginal;
            }
        }

        [HostNode(MethodType.Valid_PrependValue, Host.CP_LCPSTLSTIT)]
        public static bool SiteList_validPrepend(INode self, string item)
        {
            // In an LCP channel the NONE key may not be prepended to the site list. It is refused
            // with SiteListBlank. Outside LCP channels every item passes.
            if (self.Cast<IField>().IsInLcpChannel())
            {
                if (item == CP_LCPSTLSTIT_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.SiteListBlank);
                    return false;
                }
            }

            return true;
        }
        #endregion
        #region CP_AUTORESETDEAUTHOR
        [HostNode(MethodType.Editable, Host.CP_AUTORESETDEAUTHOR)]
        public static bool AutoResetDeauthorization_Editable(INode self)
        {
            // Locked only when authorisation is explicitly STR_DISABLED. A missing or null
            // authorisation value leaves auto-reset deauthorisation editable.
            return self.ListFieldIsNullOrNotEquals(Host.CP_AUTHORISATION, CP_AUTHORISATION_Lov.STR_DISABLED.Key);
        }
        #endregion
        #region CP_TRUNKCHANLISTIT

        [HostNode(MethodType.Default, Host.CP_TRUNKCHANLISTIT)]
        public static string VoiceList_Default(INode self)
        {
            // Uses the count-as-default pattern for the trunk channel list, applied only in CPC
            // channels.
            var dataField = self.Cast<IRefField>();
            if (dataField.IsInCpcChannel())
            {
                return dataField.PrependKeys.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            else
            {
                return dataField.DefaultOriginal;
            }
        }

        [HostNode(MethodType.Valid_PrependValue, Host.CP_TRUNKCHANLISTIT)]
        public static bool VoiceList_validPrepend(INode self, string item)
        {
            // In a CPC channel the NONE key may not be prepended to the trunk channel list. It is
            // refused with InvalidTrunkChanList. Other channel kinds accept any item.
            if (self.Cast<IField>().IsInCpcChannel())
            {
                if (item == CP_TRUNKCHANLISTIT_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidTrunkChanList);
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region RxRefFreq_MHz_Pho.Visible
        /// <summary>
        /// For the Pho product family, the receive and transmit reference frequency fields are
        /// hidden unconditionally, whatever the channel holds.
        /// </summary>
        [HostNode(MethodType.Visible, Host.CP_RXREFFREQ)]
        [HostNode(MethodType.Visible, Host.CP_TXREFFREQ)]
        [ProductCPVersion(Product = ProductFamily.Pho)]
        public static bool RefFrequency_MHz_Pho_Visible(INode self)
        {
            return false;
        }

        #endregion

        #region CP_TXPWR

        /// <summary>
        /// For the Phox family, power level and time-out timer are shown and applicable only on
        /// channels whose kind is in Constants.AllChanInPhoX. On any other channel they are hidden
        /// and not applied.
        /// </summary>
        [HostNode(MethodType.Visible, Host.CP_TXPWR)]
        [HostNode(MethodType.Applicable, Host.CP_TXPWR)]
        [HostNode(MethodType.Visible, Host.CP_TOT)]
        [HostNode(MethodType.Applicable, Host.CP_TOT)]
        [ProductCPVersion(Product = ProductFamily.Phox)]
        public static bool PowerLevel_Visible(INode self)
        {
            return self.Cast<IField>().IsInChannel(Constants.AllChanInPhoX);
        }
        #endregion

        #region CP_DIGITALORANALOGBSI

        [HostNode(MethodType.Editable, Host.CP_DIGITALORANALOGBSI)]
        public static bool CP_DIGITALORANALOGBSI_edit(INode field)
        {
            var listField = field.Cast<IListField>();

            // Non-digital channels always leave this field editable and never touch its value.
            if (listField.IsInDigitalChannel())
            {
                // An unset system controller mode counts as enabled, so the field stays editable.
                if (field.IsBoolFieldNullOrEnabled(Host.CP_SYSTEMCONTROLLERMODE))
                {
                    return true;
                }

                // With system controller mode explicitly disabled on a digital channel, the value
                // is forced to ANALOGBSI before the field is locked. This editable check therefore
                // also changes data. Setting the value first means the locked field never keeps a
                // digital choice.
                listField.Value = CP_DIGITALORANALOGBSI_Lov.ANALOGBSI.Key;

                return false;
            }

            return true;
        }
        #endregion
        #region CP_PHONEGWEN
        [HostNode(MethodType.Valid_ItemValue, Host.CP_PHONEGWEN)]
        public static bool PhoneGateway_Valid(INode self, string value)
        {
            // In a CapacityPlus channel, the two multi-site slot options and the two slot-1-and-2
            // preconfigured options are refused with PhoneGatewayWithMutliSite. Channels of any
            // other kind accept every value.
            if (self.Cast<IField>().IsInChannel(Constants.CapacityPlus))
            {
                if
                ((value == CP_PHONEGWEN_Lov.MULTISITESLOT1.Key)
                || (value == CP_PHONEGWEN_Lov.MULTISITESLOT2.Key)
                 || (value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF1.Key)
                || (value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF2.Key))

                {
                    self.SendInvalidError(CPSErrorCodes.PhoneGatewayWithMutliSite);
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region CP_TGLISTIT 
        [HostNode(MethodType.RefeSetTypeList, Host.CP_TGLISTIT)]
        public static IList<string> ReferSetTypeList_GroupList(INode self)
        {
            // Builds a new list from AvaiRefSetTypeLstOriginal so the removals below do not touch
            // the field's original list.
            var RefnListfield = self.Cast<IRefField>();
            var OriAvaiRefSetTypeList = new List<string>();
            OriAvaiRefSetTypeList.AddRange(RefnListfield.AvaiRefSetTypeLstOriginal);

            // The branches are exclusive, and the PhoX digital check is tested first. List.Remove
            // drops only the first match and does nothing when the type is absent. A channel that
            // is neither PhoX digital nor CPC gets the full original list back.
            if (RefnListfield.IsInChannel(Constants.AllDigitalChanInPhoX))
            {
                OriAvaiRefSetTypeList.Remove(Constants.CapacityPlusRXGroupList);
            }
            else if (RefnListfield.IsInCpcChannel())
            {
                OriAvaiRefSetTypeList.Remove(Constants.DigitalRXGroupList);
            }

            return OriAvaiRefSetTypeList;
        }
        #endregion
        #region CP_VOXSTATE
        [HostNode(MethodType.Editable, Host.CP_VOXSTATE)]
        public static bool VOX_Edit(INode self)
        {
            // VOX is editable only while the voice call interrupt bool field is unset or disabled,
            // so turning that feature on locks VOX.
            return self.IsBoolFieldNullOrDisabled(Host.CP_VOICECALLINT);
        }
        #endregion 
        #region CP_OPBEN
        /// <summary>
        /// For Sys25 within the Version range given here, the option board field is shown and
        /// applicable on every channel except SmartZone channels.
        /// </summary>
        [HostNode(MethodType.Visible, Host.CP_OPBEN)]
        [HostNode(MethodType.Applicable, Host.CP_OPBEN)]
        [ProductCPVersion(Product = ProductFamily.Sys25, Version = "-23.21.00")]
        public static bool OptionBoard_Visible(INode self)
        {
            return !self.Cast<IField>().IsInChannel(Constants.SmartZone);
        }
        #endregion 
    }
}
