using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Utility {
    [Flags]
    public enum DigitalOrCapacityPlusCallTypes : long {
        None = 0x0000,
        Private = 0x0001,
        Group = 0x0002,
        AllSys = 0x0004,
        Dispatch = 0x0008,
        PC = 0x0010, // Only for DOR: PC is also divided to both P2P and P2MP called Private call and Group call
        Private_OB = 0x0020,
        Private_NonIP = 0x0040,
        Group_OB = 0x0080,
        Group_NonIP = 0x0100,
        BroadCast = 0x0200,
        Site_All_Call = 0x0400,
        Multi_Site_Call = 0x0800,
        /// <summary>
        /// Composite masks: RegularPrivateGroup is Private | Group (0x1 + 0x2 = 0x3); OB is
        /// Private_OB | Group_OB (0x20 + 0x80 = 0xA0); NonIP is 0x40 + 0x100 = 0x140; OBorNonIP is
        /// OB | NonIP = 0x1E0.
        /// </summary>
        RegularPrivateGroup = 0x0003,
        OB = 0x00A0,
        NonIP = 0x0140,
        OBorNonIP = 0x01E0,
        /// <summary>
        /// Group_all is Group | Group_NonIP | BroadCast (0x2 + 0x100 + 0x200 = 0x302) plus Group_OB
        /// 0x80, giving 0x382; Private_all is Private | Private_OB | Private_NonIP = 0x61.
        /// </summary>
        Group_all = 0x0382,
        Private_all = 0x0061,
        /// <summary>
        /// Names 116's constraints test call types against whose values no file shows: each takes
        /// the next free bit in order (they outnumber the free bits of an int, hence the long
        /// underlying type). GetDigitalOrCapacityPlusCallType never sets these bits. The two masks
        /// CapMaxCompatibleType and ChannelUnAware are no such names: see there.
        /// </summary>
        AnalogueCall = 0x1000L,
        InvalidRoutingGroup = 0x2000L,
        PatchGroupCall = 0x4000L,
        SelectiveGroupCall = 0x8000L,
        GroupCall = 0x10000L,
        PrivateCallWithACKReq = 0x20000L,
        ALLCALLStatus = 0x40000L,
        CPlusPrivateCall = 0x80000L,
        OneToOneCall = 0x100000L,
        PrivateCall = 0x200000L,
        PublicInterconnectCall = 0x400000L,
        ReverseTalkgroup = 0x800000L,
        TalkgroupCall = 0x1000000L,
        UnitToUnitCall = 0x2000000L,
        TargetedCall = 0x4000000L,
        MiniAllCall = 0x8000000L,
        P25CPAnalog = 0x10000000L,
        FSTManagementMask = 0x20000000L,
        FSTMessageMask = 0x40000000L,
        FSTTGMask = 0x80000000L,
        FSTCallTypeIn3modeMask = 0x100000000L,
        FSTTextMask = 0x200000000L,
        CapacityPlusSingleSite = 0x400000000L,
        CapacityPlus_ForVoiceCallInformation = 0x800000000L,
        DigatalCall = 0x1000000000L,
        CPAllCall = 0x2000000000L,
        CPGroupCallDirect = 0x4000000000L,
        CPGroupCallRepeater = 0x8000000000L,
        CPGroupCallTX = 0x10000000000L,
        CPGroupCallTXRX = 0x20000000000L,
        // The masks of ConventionalPersonality_External's contact rule: CapMax channels take
        // Private, Group, AllSys, BroadCast, Site_All_Call and Multi_Site_Call, others the first four.
        CapMaxCompatibleType = 0x0E07,
        ChannelUnAware = 0x0207,
        NotPublicOrAnalogCall = 0x100000000000L,
    }

    /// <summary>
    /// Provides utility methods for the contact management of PCR MD.
    /// </summary>
    public class PCRContactsUtility {
        /// <summary>
        /// Maps field IDs whose call set is fixed regardless of sibling modes; it is filled once in
        /// the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<string, string> refCallType = new Dictionary<string, string>();

        static PCRContactsUtility() {
            refCallType.Add("FLEXIBLECAPPLUSRXTGDLL_LEDITEM", "CapacityPlusCalls");      // Zone Ctrl Item.
            refCallType.Add("CAPPLUS_RXTG_UCLCOMP", "CapacityPlusCalls");               // Radio Unit Ctrl Comp.
            refCallType.Add("CAPPLUSESS_CAPPLUSECALLIDITEM", "CapacityPlusCalls");      // Scan.

            refCallType.Add("RXTG_DGUCLCOMP", "DigitalCalls");                          // Radio Unit Ctrl Comp.
            refCallType.Add("DMR3ESCB_EMERGENCY_CALL_ID_ITEM", "DigitalCalls");         // Zone Ctrl Item for emergency call.
        }

        /// <summary>
        /// Checks recSet of every callSet. If any Call is found then returns false, otherwise true.
        /// </summary>
        public static bool IsEmptyContact(IRecord contact) {

            // Returns at the first call set holding any record; only when all seven are empty is
            // the contact empty.
            if (contact.GetRecSetFromSelf("AnalogCalls").TotalNum > 0) { return false; }

            if (contact.GetRecSetFromSelf("CapacityPlusCalls").TotalNum > 0) { return false; }

            if (contact.GetRecSetFromSelf("DigitalCalls").TotalNum > 0) { return false; }

            if (contact.GetRecSetFromSelf("FiveToneCalls").TotalNum > 0) { return false; }

            if (contact.GetRecSetFromSelf("MDCCalls").TotalNum > 0) { return false; }

            if (contact.GetRecSetFromSelf("PhoneCalls").TotalNum > 0) { return false; }

            if (contact.GetRecSetFromSelf("QuikCallIICalls").TotalNum > 0) { return false; }

            return true;
        }

        /// <summary>
        /// Checks recSet of every callSet. At least 1 call is valid (not empty) and the others can be 0.
        /// </summary>
        public static bool IsMinPoolValid(IRecSet contacts, string callSetName) {

            bool IsEmptySFDOG = contacts.GetStaticTieredOutPropetyOfNode("PCRContacts", callSetName);
            // When the tiered-out flag is false, the pool needs at least one call of this set
            // summed over all contacts; zero calls in total is invalid. An empty contact list also
            // sums to zero.
            if (!IsEmptySFDOG && (contacts.Sum(contact => (contact.GetChild(callSetName) as IRecSet).Count()) <= 0)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the callset for unique call types.
        /// If any valid call is found then there cannot be more than one valid call.
        /// Any empty call is always valid.
        /// </summary>
        public static bool CheckUniqueTypeValid(IRecSet callSet, string callSetName, string callTypeField, string callTypeKey) {
            if (callSet.Count() <= 0) { return true; }
            // Only the call type of the first call is checked; if it is not callTypeKey the set
            // passes without counting.
            if (((IListField)callSet[0].GetField(callTypeField)).Value != callTypeKey) { return true; }
            // Counts callTypeKey calls across every contact in the parent record set, not just
            // this one, so the type may appear at most once in the whole pool (for example 2 such
            // calls in total fails).
            if (callSet.Parent.RecSet.Sum(
                    contact => (contact.GetChild(callSetName) as IRecSet).Count(call =>
                         ((IListField)call.GetField(callTypeField)).Value == callTypeKey)) <= 1) { return true; }
            return false;
        }

        /// <summary>
        /// Retrieves the Subscriber call sets which are referenced by the specified field.
        /// </summary>
        public static IRecSet GetRefferedCallSet(IRefField field) {
            // A prepended value or no selected record means no subscriber to read from, so null is
            // returned instead of throwing.
            if (field == null || field.IsValuePrepend || field.SelRecord == null) { return null; }

            string callSetNameInSubscriber = GetRefferedCallSetName(field.Name, field);
            return field.SelRecord.GetRecSetFromSelf(callSetNameInSubscriber);
        }

        /// <summary>
        /// Gets the Subscriber call set name which is referred by a given field. E.g. Digital Call, Quick Call II Call, etc.
        /// </summary>
        public static string GetRefferedCallSetName(string fieldID, IRefField field) {
            // Fields in the static map resolve without a field instance; only the mode-dependent
            // fields below need field to be non-null.
            if (refCallType.ContainsKey(fieldID)) { return refCallType[fieldID]; }

            try {

                if (field != null) {

                    switch (fieldID) {
                        case "CP_UKPPERS": // Conventional Personality.
                            return ConventionalPersonalitySet_ContactName(field);

                        case "OTC_UCLITEM":
                            return OneTouchAccessItemsSet_Call(field);

                        case "TEL_DUCLITEM":
                            return TelemetryListItemsSet_Call(field);

                        case "PGK_UCLITEM":
                            return NumberKeyQuickContactAccessItemsSet_Call(field);

                    }

                }

                // Reached when field is null or the field ID matches neither the map nor a case.
                throw new Exception(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Field {0} refer to PCRContact but cannot identify the actual call type (embedded set).", fieldID));
            } catch (Exception ex) {
                throw new Exception(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Field {0} refer to PCRContact but cannot identify the actual call type (embedded set). Check inner exception for more information.", fieldID), ex);
            }
        }


        private static string ConventionalPersonalitySet_ContactName(IRefField field) {
            string personalityType = ((IListField)field.GetSibling("CP_PERSTYPE")).Value;
            if (personalityType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key ||
                personalityType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key) {
                return "DigitalCalls";
            } else if (personalityType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key ||
                       personalityType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key) {
                return "CapacityPlusCalls";
            }
            // Any personality type other than the four listed is unsupported here.
            throw new NotSupportedException();
        }

        private static string OneTouchAccessItemsSet_Call(IRefField field) {
            IListField callMode = (IListField)field.GetSibling("OTC_CALLMODETYPE");
            if (callMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key) {
                return "DigitalCalls";
            }
            if (callMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key) {
                return "CapacityPlusCalls";
            }
            if (callMode.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key) {
                return "PhoneCalls";
            }
            // Only digital, Capacity Plus and phone call modes map to a call set.
            throw new NotSupportedException();
        }

        /// <summary>
        /// For TEL, call to Digital Callor to Capacity Plus Call.
        /// </summary>
        private static string TelemetryListItemsSet_Call(IRefField field) {
            IListField callMode = (IListField)field.GetSibling("TEL_MODETYPE");
            if (callMode.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key) {
                return "DigitalCalls";
            }
            if (callMode.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key) {
                IListField telHeader = (IListField)field.GetSibling("TEL_HEADER");
                IRefField otTrpItem = (IRefField)field.GetSibling("TEL_OTTRPIT");

                bool isTelHeaderTlmtryButton = false;
                if (telHeader.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key ||
                    telHeader.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key ||
                    telHeader.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key) {
                    isTelHeaderTlmtryButton = true;
                }

                bool isDig6p25CallConv = false;
                if (!otTrpItem.IsValuePrepend) {
                    var zoneItemSelRecord = otTrpItem.SelRecord;
                    IRecord conPersonality = null;
                    if (zoneItemSelRecord != null) {
                        conPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(zoneItemSelRecord);
                    }
                    // If the zone item's selected record is null, conPersonality stays null and
                    // the item is not treated as digital conventional 6.25.
                    isDig6p25CallConv = conPersonality != null &&
                                        ((IListField)conPersonality.GetField("CP_PERSTYPE")).Value ==
                                        CP_PERSTYPE_Lov.DGTLCONV6PT25.Key;
                }

                // Digital calls are chosen only when the one-touch zone item is set, its
                // personality is digital conventional 6.25 and the header is one of the three
                // telemetry buttons; every other case falls back to Capacity Plus calls.
                if (!otTrpItem.IsValuePrepend && isDig6p25CallConv && isTelHeaderTlmtryButton) {
                    return "DigitalCalls";
                }
                return "CapacityPlusCalls";
            }
            throw new NotSupportedException();
        }

        private static string NumberKeyQuickContactAccessItemsSet_Call(IRefField field) {
            // Key mode. (DGTLCONV6PT25 = Digital Call, DGTLCONVCAPPLUS = Capacity Plus Call or PHONECALLMODE = Phone Call)
            IListField keyMode = (IListField)field.GetSibling("PGK_KYMDTY");
            if (keyMode.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key) {
                return "DigitalCalls";
            }
            if (keyMode.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key) {
                return "CapacityPlusCalls";
            }
            if (keyMode.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key) {
                return "PhoneCalls";
            }
            throw new NotSupportedException();
        }
    }
}
