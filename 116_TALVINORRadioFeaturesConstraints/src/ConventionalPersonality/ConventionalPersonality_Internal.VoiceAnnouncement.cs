/*
 * Supplies rule predicates for conventional personality fields, each a static method tied by
 * HostNode attributes to a rule kind (WeakTypeTieredOut, Editable, PreCheck4SetValue,
 * Valid_ItemValue or Valid) and to one or more field names. Each rule reads the current values of
 * sibling fields through GetSibling and decides from them, keeping no state between calls.
 * Visibility rules receive a channel type key and return false when it matches one of their listed
 * personality types. Some editable and validity rules are paired: dual-slot data validation reuses
 * its own editability test, and the SFR enhanced setting both locks several fields and rejects
 * values that those fields must not hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        /// <summary>
        /// Returns false for the five listed personality types and true for every other channel
        /// type, comparing each entry's Key to channelType with ordinal string equality.
        /// </summary>
        [HostNode(@"WeakTypeTieredOut", @"CP_EMERGENCY_CALL_DECODE_TONE_ENABLE")]
        public static bool CP_EMERGENCY_CALL_DECODE_TONE_ENABLE_Visible(INode self, string channelType)
        {
            return !new[]
            {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The decode tone field is editable only while the sibling CP_EMCALINDEN boolean is true,
        /// so turning that flag off locks this field.
        /// </summary>
        [HostNode(@"Editable", @"CP_EMERGENCY_CALL_DECODE_TONE_ENABLE")]
        public static bool CP_EMERGENCY_CALL_DECODE_TONE_ENABLE_Editable(INode self)
        {
            IBoolField fEmergCallIndic = self.GetSibling(@"CP_EMCALINDEN") as IBoolField;
            if (fEmergCallIndic.Value == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// One predicate serves all three DMR3 fields, so they share visibility. It returns false
        /// only when channelType equals the DMR3TRUNKING key.
        /// </summary>
        [HostNode(@"WeakTypeTieredOut", @"CP_DMR3SYSTEM")]
        [HostNode(@"WeakTypeTieredOut", @"CP_DMR3Sites")]
        [HostNode(@"WeakTypeTieredOut", @"CP_DMR3Channels")]
        public static bool DMR3TrunkingSystem_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The precheck runs before a value is stored, and the value argument plays no part in the
        /// result. Setting the voice announcement item is refused while CP_CBCHANNEL holds the
        /// CBCHANNEL key, and allowed in every other case.
        /// </summary>
        [HostNode(@"PreCheck4SetValue", @"CP_CVFNLITEM")]
        [ProductCPVersion(Product = ProductFamily.PCR)]
        public static bool VoiceAnnouncementFile_SetValuePrecheck(INode self, String value)
        {
            if ((self.GetSibling(@"CP_CBCHANNEL") as IListField).Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// One shared editability rule covers every field listed in these attributes. A field is
        /// only restricted when CP_CBCHANNEL exists, is not tiered out and does not hold the
        /// NONCBCHANNEL key. In that case each field is locked unless the switch on the node's own
        /// name returns true for it.
        /// </summary>
        [HostNode(@"Editable", @"CP_CNVPERSALIAS")]
        [HostNode(@"Editable", @"CP_CVFNLITEM")]
        [HostNode(@"Editable", @"CP_CHNLBWDTH")]
        [HostNode(@"Editable", @"CP_625EDMEN")]
        [HostNode(@"Editable", @"CP_625EDMPRFLD")]
        [HostNode(@"Editable", @"CP_SCNROAMLISTIT")]
        [HostNode(@"Editable", @"CP_UTOSCANEN")]
        [HostNode(@"Editable", @"CP_ANSYSITEM")]
        [HostNode(@"Editable", @"CP_ADVRFAGC")]
        [HostNode(@"Editable", @"CP_TELEINTERSEL")]
        [HostNode(@"Editable", @"CP_SQUELCHPLUS")]
        [HostNode(@"Editable", @"CP_SQUELCHLEVELSETTING")]
        [HostNode(@"Editable", @"CP_WIRELINEMUTEGPIOINDEX")]	
        [HostNode(@"Editable", @"CP_EMPHASEL")]
        [HostNode(@"Editable", @"CP_ARTSMODETYPE")]
        [HostNode(@"Editable", @"CP_COLORCODE")]
        [HostNode(@"Editable", @"CP_SLTASSGMNT")]
        [HostNode(@"Editable", @"CP_PHONESYSIT")]
        [HostNode(@"Editable", @"CP_ARSPLUS")]
        [HostNode(@"Editable", @"CP_SCHGPSEN")]
        [HostNode(@"Editable", @"CP_NAIPHONEEN")]
        [HostNode(@"Editable", @"CP_SCHGPSWDSZ")]
        [HostNode(@"Editable", @"CP_VOICEPRIVACYEN")]
        [HostNode(@"Editable", @"CP_ENHCPRVCYIT")]
        [HostNode(@"Editable", @"CP_AESPRVCYIT")]
        [HostNode(@"Editable", @"CP_RASDATAITEM")]
        [HostNode(@"Editable", @"CP_MANDOWNPROFILEITEM")]
        [HostNode(@"Editable", @"CP_OPBEN")]
        [HostNode(@"Editable", @"CP_OBTRUNKMODE")]
        [HostNode(@"Editable", @"CP_LONEWORKEN")]
        [HostNode(@"Editable", @"CP_TALKAROUNDEN")]
        [HostNode(@"Editable", @"CP_PHONEGWEN")]
        [HostNode(@"Editable", @"CP_IFFILTER")]
        [HostNode(@"Editable", @"CP_MLTSTPSNLTIND")]
        [HostNode(@"Editable", @"CP_SYSTEMCONTROLLERMODE")]
        [HostNode(@"Editable", @"CP_MLTSTSLTEN")]
        [HostNode(@"Editable", @"CP_INTRPTMSGDLY")]
        [HostNode(@"Editable", @"CP_INTRPTMSGDLY_RPTR")]
        [HostNode(@"Editable", @"CP_TEXTMESSAGETYPE")]
        [HostNode(@"Editable", @"CP_OTABMSTATUS")]
        [HostNode(@"Editable", @"CP_HCS")]
        [HostNode(@"Editable", @"CP_TXCOMPUDPIPHEADEN")]
        [HostNode(@"Editable", @"CP_LCPALATRM")]
        [HostNode(@"Editable", @"CP_LCPSTLSTIT")]
        [HostNode(@"Editable", @"CP_LCPRPTDRWACEN")]
        [HostNode(@"Editable", @"CP_CAPPLUSPREFLEV")]
        [HostNode(@"Editable", @"CP_CAPPLUSCHANNUMSLOT1")]
        [HostNode(@"Editable", @"CP_TRUNKCHANLISTIT")]
        [HostNode(@"Editable", @"CP_DATAREVCHANLISTIT")]
        [HostNode(@"Editable", @"CP_LOSTAUDTONEINTERVAL")]
        [HostNode(@"Editable", @"CP_CAPPLUSBEACONINTERVAL")]
        [HostNode(@"Editable", @"CP_MPT1327ENABLE")]
        [HostNode(@"Editable", @"CP_CNIHBTSLTN")]																		  
        [HostNode(@"Editable", @"CP_ANALOGVOICESCRAMBLINGENABLE")]	
        [HostNode(@"Editable", @"CP_FISTMICROPHONEDISABLE")]		 
        [HostNode(@"Editable", @"CP_RXONLYEN")]
        [HostNode(@"Editable", @"CP_SIGNALINGEMPHASIS")]
        [HostNode(@"Editable", @"CP_RXFREQ")]
        [HostNode(@"Editable", @"CP_XSQCHTY")]
        [HostNode(@"Editable", @"CP_RXDPLCDINDEX")]
        [HostNode(@"Editable", @"CP_RXDPLCD")]
        [HostNode(@"Editable", @"CP_RXDPLINV")]
        [HostNode(@"Editable", @"CP_RXTPLFREQ")]
        [HostNode(@"Editable", @"CP_RXTPLCODE")]
        [HostNode(@"Editable", @"CP_RXSIGSYSIT")]
        [HostNode(@"Editable", @"CP_RXTPLFREQINDEX")]
        [HostNode(@"Editable", @"CP_RXREFFREQ")]
        [HostNode(@"Editable", @"CP_RXSIGSQL")]
        [HostNode(@"Editable", @"CP_UNMUTETYPE")]		
        [HostNode(@"Editable", @"CP_TGLISTIT")]
        [HostNode(@"Editable", @"CP_EMALRMINDEN")]
        [HostNode(@"Editable", @"CP_EMACKEN")]
        [HostNode(@"Editable", @"CP_EMCALINDEN")]
        [HostNode(@"Editable", @"CP_PLREQDATA")]
        [HostNode(@"Editable", @"CP_SQUELCHMODE")]
        [HostNode(@"Editable", @"CP_PLOVERRIDE")]
        [HostNode(@"Editable", @"CP_AUTORESETMODE")]
        [HostNode(@"Editable", @"CP_TXFREQ")]
        [HostNode(@"Editable", @"CP_TXSQCHTY")]
        [HostNode(@"Editable", @"CP_TXDPLCDINDEX")]
        [HostNode(@"Editable", @"CP_TXTDPLCD")]
        [HostNode(@"Editable", @"CP_TXDPLINV")]
        [HostNode(@"Editable", @"CP_TXTTPLFREQ")]
        [HostNode(@"Editable", @"CP_TXTPLCODE")]
        [HostNode(@"Editable", @"CP_TXSIGSYSIT")]
        [HostNode(@"Editable", @"CP_TXTPLFREQINDEX")]
        [HostNode(@"Editable", @"CP_TXREFFREQ")]
        [HostNode(@"Editable", @"CP_TOCEN")]
        [HostNode(@"Editable", @"CP_UKPPERS")]
        [HostNode(@"Editable", @"CP_EMSYSIT")]
        [HostNode(@"Editable", @"CP_VOXSTATE")]
        [HostNode(@"Editable", @"CP_REVBURST")]
        [HostNode(@"Editable", @"CP_TXPWR")]
        [HostNode(@"Editable", @"CP_TOT")]
        [HostNode(@"Editable", @"CP_TOTREKEYDELAY")]
        [HostNode(@"Editable", @"CP_VOICECALLINT")]
        [HostNode(@"Editable", @"CP_OPONTICH")]
        [HostNode(@"Editable", @"CP_CTOTTYPE")]
        [HostNode(@"Editable", @"CP_CTOTRESETDURATION")]
        [HostNode(@"Editable", @"CP_TXINHXPLEN")]
        [HostNode(@"Editable", @"CP_MYCALLADCRTR")]
        [HostNode(@"Editable", @"CP_MTSTFCCTP1RSSITHRSHD")]
        [HostNode(@"Editable", @"CP_RPTACID")]
        [HostNode(@"Editable", @"CP_ARTSTXPRD")]
        [HostNode(@"Editable", @"CP_GPSRVRTPERSIT_Zone")]
        [HostNode(@"Editable", @"CP_GPSRVRTPERSIT")]
        [HostNode(@"Editable", @"CP_PRVTCLSTPOP")]
        [HostNode(@"Editable", @"CP_DEVMEDFORINDDATACALL")]
        [HostNode(@"Editable", @"CP_LOCATIONDATADELIVERYMODE")]
        [HostNode(@"Editable", @"CP_TRTEN")]		
        [HostNode(@"Editable", @"CP_CSBKDATAENABLE")]
        [HostNode(@"Editable", @"CP_PTTKEYUPMODE")]
        [HostNode(@"Editable", @"CP_PTTKEYUPTELITEM")]
        [HostNode(@"Editable", @"CP_PTTDEKEYTEL")]				
        [HostNode(@"Editable", @"CP_REPEATERACCESSANDRADIOIDTEL")]
        [HostNode(@"Editable", @"CP_RADIOIDTEL")]
        [HostNode(@"Editable", @"CP_ENCODEHOLDTIME")]
	    [HostNode(@"Editable", @"CP_TXADMITCRIANOTAPPLYINAUTORESET")]  // PR 5543699
        [HostNode(@"Editable", @"CP_TXINHQUKKOVRDEN")]
        [HostNode(@"Editable", @"CP_HOTKEYPAD")]
        [HostNode(@"Editable", @"CP_CALLBUTTON1KEYUPTEL")]
        [HostNode(@"Editable", @"CP_CALLBUTTON2KEYUPTEL")]
        [HostNode(@"Editable", @"CP_CALLBUTTON3KEYUPTEL")]
        [HostNode(@"Editable", @"CP_CALLBUTTON4KEYUPTEL")]
        [HostNode(@"Editable", @"CP_CALLBUTTON5KEYUPTEL")]
        [HostNode(@"Editable", @"CP_CALLBUTTON6KEYUPTEL")]
        [HostNode(@"Editable", @"CP_DISCONTEL")]
        [HostNode(@"Editable", @"CP_SIDETONE")]
        [HostNode(@"Editable", @"CP_AUTHORISATION")]
        [HostNode(@"Editable", @"CP_AUTORESETDEAUTHOR")]
        [HostNode(@"Editable", @"CP_DMR3SYSTEM")]
        [HostNode(@"Editable", @"CP_DMR3Sites")]
        [HostNode(@"Editable", @"CP_DMR3Channels")]
        [HostNode(@"Editable", @"CP_RFCOMONENTROLE")]
        [HostNode(@"Editable", @"CP_PHYSICALCHANNELNUMBER")]
        [HostNode(@"Editable", @"CP_TELEMETRYVIO1GPOLEVEL")]
        [HostNode(@"Editable", @"CP_TELEMETRYVIO2GPOLEVEL")]
        [HostNode(@"Editable", @"CP_TELEMETRYVIO3GPOLEVEL")]
        [HostNode(@"Editable", @"CP_TELEMETRYVIO4GPOLEVEL")]
        [HostNode(@"Editable", @"CP_TELEMETRYVIO5GPOLEVEL")]
        public static bool CBChannelField_Editable(INode self)
        {
            // A missing CP_CBCHANNEL sibling, or a result of the wrong type, gives null here. That
            // case falls into the first branch and leaves the field editable.
            IListField cbchannel = self.GetSibling(@"CP_CBCHANNEL") as IListField;
            if (cbchannel == null || cbchannel.TieredOut)
            {
                return true;
            }

            // A non-CB channel imposes no restriction, so all listed fields stay editable and the
            // switch below is reached only for CB channels.
            if (cbchannel.Value == CP_CBCHANNEL_Lov.NONCBCHANNEL.Key)
            {
                return true;
            }
            // The switch keys on the name of the field being asked about. This lets one rule give
            // different answers to different fields bound through the attributes above.
            switch (self.Name)
            {
                // The scan or roam list stays editable even on a CB channel. The CP_UTOSCANEN case
                // below depends on the list's value, so it must stay settable.
                case @"CP_SCNROAMLISTIT":
                    return true;

                // Auto scan is locked when the scan or roam list is set to the NONE key and
                // editable when any other list is chosen.
                case @"CP_UTOSCANEN":
                    if ((self.GetSibling(@"CP_SCNROAMLISTIT") as IRefField).Value.Equals(ScanItems_Lov.NONE.Key))
                    { // PR7440881 editable setting based for CP_UTOSCANEN is done by all the radio fields "CP_SCN1RADIOFLDS ? CP_SCN10RADIOFLDS" in LRM. 
                        return false;
                    }
                    return true;

                case @"CP_TALKAROUNDEN":
                    // Drops the first seven characters of the alias and parses the rest as an
                    // invariant-culture integer. If the alias is shorter than seven characters,
                    // Remove throws ArgumentOutOfRangeException. If the remainder is not an
                    // integer, int.Parse throws FormatException.
                    int ChannelNum = int.Parse((self.GetSibling(@"CP_CNVPERSALIAS") as IStrField).Value.Remove(0, 7), System.Globalization.NumberFormatInfo.InvariantInfo); // PR 7358836 editable setting based on lookup macros
                    // For example, a remainder of "05" gives 5 and passes this first range. A
                    // remainder of "45" gives 45 and passes the second range.
                    if (ChannelNum >= 1 && ChannelNum <= 8)
                    {
                        return true;                                // non-CB means Zone_01 channel[Channel_01 to Channel_08], aliases 1-8
                    }
                    else if (ChannelNum >= 41 && ChannelNum <= 48)
                    {
                        return true;                                // non-CB means Zone_40 channel[Channel_41 to Channel_48], aliases 41-48
                    }
                    // Numbers outside 1 to 8 and 41 to 48 lock talkaround. For example, a
                    // remainder of "12" gives 12 and falls through to false.
                    return false;                                   // PR 7358836 editable setting based on lookup macros
                // Every other listed field, including the alias, the DMR3 fields and the telemetry
                // levels, is locked on a CB channel.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Dual-slot data operation is editable only when all three conditions hold: GPS is
        /// enabled, the channel is not receive-only, and the 6.25e mode is off. If any one fails,
        /// the field is locked.
        /// </summary>
        [HostNode(@"Editable", @"CP_DUALSLOTDATAOPERATION")]
        public static bool CP_DUALSLOTDATAOPERATION_Editable(INode self)
        {
            IBoolField gpsEn = self.GetSibling(@"CP_SCHGPSEN") as IBoolField;
            IBoolField rxOnlyEn = self.GetSibling(@"CP_RXONLYEN") as IBoolField;
            IBoolField d625 = self.GetSibling(@"CP_625EDMEN") as IBoolField;
            return gpsEn.Value && !rxOnlyEn.Value && !d625.Value;
        }

        /// <summary>
        /// Validation calls the editability rule above. When that rule locks the field, only the
        /// NONE key is accepted. When it allows editing, any value passes this check.
        /// </summary>
        [HostNode(@"Valid_ItemValue", @"CP_DUALSLOTDATAOPERATION")]
        public static bool CP_DUALSLOTDATAOPERATION_Valid(INode self, string value)
        {
            // For example, with CP_RXONLYEN true the field is not editable. Any value other than
            // the NONE key is then rejected and reported through the error code below.
            if (!CP_DUALSLOTDATAOPERATION_Editable(self) && (value != CP_DUALSLOTDATAOPERATION_Lov.NONE.Key))
            {
                // The error is sent on the node before false is returned, so the caller gets both
                // the message and the failure result.
                self.SendInvalidError(CPSErrorCodes.CP_DUALSLOTDATAOPERATIONDISABLED_01);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hidden only for the DGTLCONV6PT25 channel type.
        /// </summary>
        [HostNode(@"WeakTypeTieredOut", @"CP_DUALSLOTDATAOPERATION")]
        public static bool CP_DUALSLOTDATAOPERATION_VisibleAndApplicable(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The two GPS revert fields are locked while dual-slot data operation is set to the GPS
        /// key, compared ordinally and case-sensitively. They are editable for any other value.
        /// </summary>
        [HostNode(@"Editable", @"CP_GPSRVRTPERSIT")]
        [HostNode(@"Editable", @"CP_GPSRVRTPERSIT_Zone")]
        public static bool CP_GPSRVRTPERSIT_DualSlotDataOpValidDep(INode self)
        {
            if (string.Equals((self.GetSibling(@"CP_DUALSLOTDATAOPERATION") as IListField).Value, CP_DUALSLOTDATAOPERATION_Lov.GPS.Key, StringComparison.Ordinal))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Hidden only when channelType matches the DGTLCONV6PT25 key.
        /// </summary>
        [HostNode(@"WeakTypeTieredOut", @"CP_PERSITEROAMINGRSSITHRESHOLD")]
        public static bool PerSiteRoamingRSSIThreshold_VisibleAndApplicable(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The privacy alias item is editable only while CP_VOICEPRIVACYEN is true. The same field
        /// is also listed under the CB channel rule above.
        /// </summary>
        [HostNode(@"Editable", @"CP_ENHCPRVCYIT")]
        public static bool PrivacyAlias_Editable(INode self)
        {
            IBoolField cp_enhcprvcyit_editablevoice = self.GetSibling(@"CP_VOICEPRIVACYEN") as IBoolField;
            if (cp_enhcprvcyit_editablevoice.Value == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Per-site roaming threshold needs CP_MLTSTPSNLTIND on and CP_625EDMEN off. Any other
        /// combination locks it.
        /// </summary>
        [HostNode(@"Editable", @"CP_PERSITEROAMINGRSSITHRESHOLD")]
        public static bool PerSiteRoamingRSSIThreshold_Editable(INode self)
        {
            IBoolField msEn = self.GetSibling(@"CP_MLTSTPSNLTIND") as IBoolField;
            IBoolField d625 = self.GetSibling(@"CP_625EDMEN") as IBoolField;
            if ((msEn.Value == true) && (d625.Value == false))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Telemetry output levels are hidden for the six listed personality types, including
        /// ANLGCONV and SELECT5. They stay visible for every other channel type.
        /// </summary>
        [HostNode(@"WeakTypeTieredOut", @"CP_TELEMETRYVIO1GPOLEVEL")]
        [HostNode(@"WeakTypeTieredOut", @"CP_TELEMETRYVIO2GPOLEVEL")]
        [HostNode(@"WeakTypeTieredOut", @"CP_TELEMETRYVIO3GPOLEVEL")]
        [HostNode(@"WeakTypeTieredOut", @"CP_TELEMETRYVIO4GPOLEVEL")]
        [HostNode(@"WeakTypeTieredOut", @"CP_TELEMETRYVIO5GPOLEVEL")]
        public static bool CP_TELEMETRYVIOGPOLEVEL_ChannelType_Visible(INode self, string channelType)
        {
            return !new[]
            {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// The SFR enable flag and its three dependent fields share one visibility rule, which
        /// hides all four together on DGTLCONV6PT25 channels.
        /// </summary>
        [HostNode(@"WeakTypeTieredOut", @"CP_SFRENABLE")]
        [HostNode(@"WeakTypeTieredOut", @"CP_SFRINBOUNDCOLORCODE")]
        [HostNode(@"WeakTypeTieredOut", @"CP_SFROUTBOUNDCOLORCODE")]
        [HostNode(@"WeakTypeTieredOut", @"CP_SFRECA")]
        public static bool CP_SFRENABLE_Visible(INode self, string channelType)
        {
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Inbound and outbound SFR color codes become editable only when CP_SFRENABLE holds the
        /// SFR_ENHANCED key. With any other SFR setting they are locked.
        /// </summary>
        [HostNode(@"Editable", @"CP_SFRINBOUNDCOLORCODE")]
        [HostNode(@"Editable", @"CP_SFROUTBOUNDCOLORCODE")]
        public static bool CP_SFRINBOUNDCOLORCODE_Editable(INode self)
        {
            if ((self.GetSibling(@"CP_SFRENABLE") as IListField).Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This rule is the inverse of the rule above, restricted to the product family and version
        /// named in the ProductCPVersion attribute. Selecting SFR_ENHANCED locks these four fields
        /// while it unlocks the SFR color codes.
        /// </summary>
        [HostNode(@"Editable", @"CP_COLORCODE")]
        [HostNode(@"Editable", @"CP_PHONEGWEN")]
        [HostNode(@"Editable", @"CP_MLTSTSLTEN")]
        [HostNode(@"Editable", @"CP_SYSTEMCONTROLLERMODE")]
        [ProductCPVersion(Product = ProductFamily.DIGITANDV6, Version = "04.00")]
        public static bool ColorCode_Editable(INode self)
        {
            if ((self.GetSibling(@"CP_SFRENABLE") as IListField).Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Under SFR_ENHANCED, the phone gateway field may only hold the NONE key. Any other item
        /// raises CP_PHONEGWCPENABLED and fails. Without SFR_ENHANCED, every item passes.
        /// </summary>
        [HostNode(@"Valid_ItemValue", @"CP_PHONEGWEN")]
        [ProductCPVersion(Product = ProductFamily.DIGITANDV6, Version = "04.00")]
        public static bool PhoneGateway_ValidItem(INode self, string item)
        {
            if ((self.GetSibling(@"CP_SFRENABLE") as IListField).Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key) &&
                    (item != CP_PHONEGWEN_Lov.NONE.Key))
            {
                self.SendInvalidError(CPSErrorCodes.CP_PHONEGWCPENABLED);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes no value argument and instead reads the node's own current boolean by casting it
        /// to IBoolField.
        /// </summary>
        [HostNode(@"Valid", @"CP_SYSTEMCONTROLLERMODE")]
        [ProductCPVersion(Product = ProductFamily.DIGITANDV6, Version = "04.00")]
        public static bool SystemControllerMode_Valid(INode self)
        {
            // Fails only when both hold: SFR is set to SFR_ENHANCED and system controller mode is
            // true. For example, enhanced SFR with the mode set to false passes.
            if ((self.GetSibling(@"CP_SFRENABLE") as IListField).Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key) && (self as IBoolField).Value)
            {
                self.SendInvalidError(CPSErrorCodes.CP_SYSTEMCONTROLLERMODEINVALID);
                return false;
            }
            return true;
        }
    }
}
