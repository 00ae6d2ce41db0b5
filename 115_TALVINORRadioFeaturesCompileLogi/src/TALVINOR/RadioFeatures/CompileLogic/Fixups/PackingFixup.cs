/*
 * Adjusts a radio codeplug document in place: it appends missing records (a channel pool zone, a
 * CB zone with 80 personalities, enhanced privacy keys up to a minimum, default scan list items,
 * default contact calls), resets fields that the radio's options rule out, and stores the
 * text-to-speech rule set as compressed binary chunks. The public methods take the document and an
 * IFixupService that receives error messages, and the OperationLogic attributes tie each method to
 * an operation type and product family. CBZone_Append first calls ChannelPool_Append, then either
 * builds the CB zone or moves an existing one to the end through the nested comparer. The contact
 * helpers form a chain: set selection, record append, then alias naming by model and reset flag.
 * The only shared state is three read-only default call names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;
using Compression;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.Fixups
{
    /// <summary>
    /// The class carries OperationLogic with no arguments, while individual methods add their own
    /// OperationLogic with an operation type, a flag, a product family and sometimes an extra
    /// string argument.
    /// </summary>
    [OperationLogic]
    public static class PackingFixup
    {
        /// <summary>
        /// Seeds both scan list item sets only when the document holds exactly two ScanItems
        /// records and both child sets are empty: the first set gets 15 records and the second gets
        /// 9, each with its zone and personality references set to NONE.
        /// </summary>
        public static void PackingLogic_For_ScanListItem(IBLDocument doc)
        {
            IRecSet scanItems = doc.Root.GetRecSetOfTopLevel(Element.ScanItems);
            // The exact-count check also guarantees that indexes 0 and 1 below exist; with one,
            // three or no ScanItems records nothing changes.
            if (scanItems.Count() != 2)
            {
                return;
            }
            IRecSet scanListItems1 = scanItems[0].GetRecSetFromSelf(Element.ScanListItems);
            IRecSet scanListItems2 = scanItems[1].GetRecSetFromSelf(Element.ScanListItems);

            // Both sets must be empty; if the first already had 3 items and the second had none,
            // neither set is filled.
            if (!scanListItems1.Any() && !scanListItems2.Any())
            {
                scanListItems1.AppendRecordsWiChildSet(15);
                InitDefaultScanListItem(scanListItems1);
                scanListItems2.AppendRecordsWiChildSet(9);
                InitDefaultScanListItem(scanListItems2);
            }
        }

        /// <summary>
        /// Requires the Radios node to be a record set with at least one record, since the as-cast
        /// result is indexed directly. Stamps the current local time and marks CPS as the last
        /// programming source.
        /// </summary>
        public static void PackingLogic_RefreshLastProgrammedInfo(IBLDocument doc)
        {
            IRecord radiosRecord = (doc.Root.GetNode(Element.Radios) as IRecSet)[0];
            // With a custom format string, "/" is the culture's date separator, so InvariantInfo
            // keeps the separator a slash on every machine; HH gives 24-hour hours, so 2:05 pm is
            // written as "14/05" at the end.
            radiosRecord.GetFieldNotNull<IStrField>(Element.RI_LPGDATE).Value = DateTime.Now.ToString("yyyy/MM/dd/HH/mm", DateTimeFormatInfo.InvariantInfo);
            radiosRecord.GetFieldNotNull<IListField>(Element.RI_LPGSOURCE).Value = RI_LPGSOURCE_Lov.CPS.Key;
        }

        /// <summary>
        /// Adds a single CHANNELPOOL zone only when no zone of that type exists, so repeated runs
        /// never create a second pool. It is also called at the start of CBZone_Append.
        /// </summary>
        [OperationLogic(OperationLogicType.RADIO_PACKING, true, ProductFamily.EVORYZ)]
        [UpdatedTopSet(Element.Zone)]
        public static void ChannelPool_Append(IBLDocument doc, IFixupService sender)
        {
            IRecSet zoneRecSet = doc.Root.GetRecSetOfTopLevel(Element.Zone);
            if (zoneRecSet.Any(zone => zone.GetFieldNotNull<IListField>(Element.ZP_ZONETYPE).Value == ZP_ZONETYPE_Lov.CHANNELPOOL.Key) == false)
            {
                var zoneTypeNV = new KeyValuePair<string, object>(Element.ZP_ZONETYPE, ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
                // When the record set refuses this input, no zone is added and nothing is reported
                // to the sender.
                if (zoneRecSet.CanAppendRecordWithInput(zoneTypeNV))
                {
                    var inputList = new List<KeyValuePair<string, object>>() { zoneTypeNV };
                    zoneRecSet.AppendRecordWiChildSetAndInputData(inputList);
                }
            }
        }

        /// <summary>
        /// Tops up the EnhancedPrivacyKeys set under the first Security record to its
        /// MinNumOriginal count; nothing happens when Security is empty or the key count already
        /// meets the minimum.
        /// </summary>
        [OperationLogic(OperationLogicType.RADIO_PACKING, true, ProductFamily.EVOLUTION_XL)]
        [UpdatedTopSet(Element.Security)]
        public static void EnhancedPrivacyKeys_Min_Append(IBLDocument doc, IFixupService sender)
        {
            IRecSet securityRecSet = doc.Root.GetRecSetOfTopLevel(Element.Security);
            if (securityRecSet != null && securityRecSet.TotalNum > 0)
            {
                IRecSet epKeyRecSet = securityRecSet[0].GetChildNotNull<IRecSet>(Element.EnhancedPrivacyKeys);
                if (epKeyRecSet != null && epKeyRecSet.TotalNum < epKeyRecSet.MinNumOriginal)
                {
                    // Example: a minimum of 4 with 1 existing key appends 3 records, bringing
                    // TotalNum to exactly the minimum.
                    int appendRecNum = epKeyRecSet.MinNumOriginal - epKeyRecSet.TotalNum;
                    epKeyRecSet.AppendRecordsWiChildSet(appendRecNum);
                }
            }
        }

        /// <summary>
        /// Appends one CBZONE zone and then 80 analogue conventional personalities, each linked
        /// from a new zone item of that zone through its UUID. Each field value comes from
        /// CBChannelConsts by the loop index.
        /// </summary>
        private static void AddCBZone(IRecSet zoneRecSet)
        {
            var zptype = new List<KeyValuePair<string, object>>();
            zptype.Add(new KeyValuePair<string, object>(Element.ZP_ZONETYPE, ZP_ZONETYPE_Lov.CBZONE.Key));

            IList<KeyValuePair<string, object>> list = zptype;
            IRecord cbZone = zoneRecSet.AppendRecordWiChildSetAndInputData(list);
            // Zone items are appended to this child set of the new zone, one per personality, so
            // item order follows channel order.
            IRecSet zoneItems = cbZone.GetChildNotNull<IRecSet>(Element.ZoneItems);

            //Find the ConventionalPersonality's recordset
            IRecSet cbPersonalityRecSet = cbZone.GetRecSetOfTopLevel(Element.ConventionalPersonality);

            // Holds the personality appended in the current iteration; it is only read inside the
            // loop.
            IRecord cbPersonality = null;

            // The index is zero-based for the CBChannelConsts getters, while the alias adds one: i
            // = 0 gives "Channel1" and the last pass gives "Channel80".
            for (int i = 0; i < 80; ++i)
            {
                // A new two-entry input list is built each pass so every personality is created
                // with the ANLGCONV type and the CBCHANNEL value already set.
                list = new List<KeyValuePair<string, object>>(2)
                {
                    new KeyValuePair<string, object>(Element.CP_PERSTYPE, CP_PERSTYPE_Lov.ANLGCONV.Key),
                    new KeyValuePair<string, object>(Element.CP_CBCHANNEL, CP_CBCHANNEL_Lov.CBCHANNEL.Key)
                };

                //Append a Conventional Personality record
                cbPersonality = cbPersonalityRecSet.AppendRecordWiChildSetAndInputData(list);

                //Append a Zone Item record and set its pointer value
                zoneItems.AppendRecordWiChildSet().GetFieldNotNull<IRefField>(Element.ZP_PERSIT).Value = cbPersonality.UUID;

                //Set fields for the Conventional Personality record
                cbPersonality.GetFieldNotNull<IStrField>(Element.CP_CNVPERSALIAS).Value = "Channel" + (i + 1);
                // Per-channel values depend only on the index, so the same position always gets
                // the same settings.
                cbPersonality.GetFieldNotNull<IListField>(Element.CP_USELD).Value = CBChannelConsts.GetCP_USELD(i);
                cbPersonality.GetFieldNotNull<IBoolField>(Element.CP_TALKAROUNDEN).Value = CBChannelConsts.GetAllowTalkaroundValue(i);
                cbPersonality.GetFieldNotNull<IBoolField>(Element.CP_RXONLYEN).Value = CBChannelConsts.GetRXOnlyValue(i);
                cbPersonality.GetFieldNotNull<IDecimalField>(Element.CP_RXFREQ).Value = CBChannelConsts.GetRXFrequencyValue(i);
                cbPersonality.GetFieldNotNull<IDecimalField>(Element.CP_TXFREQ).Value = CBChannelConsts.GetTXFrequencyValue(i);

                //CGA step (2): SELECT CP_MTSTFCCTP1RSSITHRSHD_SUBS, CP_TOT.
                cbPersonality.GetFieldNotNull<IIntegerField>(Element.CP_MTSTFCCTP1RSSITHRSHD_SUBS).Value = -80;
                // Every CB personality gets the same two integers, -80 and 180, whatever its
                // index.
                cbPersonality.GetFieldNotNull<IIntegerField>(Element.CP_TOT).Value = 180;
            }
        }

        /// <summary>
        /// If the last Zone record is CB Zone, then it's not change; else re-position it to be last.
        /// </summary>
        /// <param name="zoneRecSet">Zone record set</param>
        /// <param name="cbZone">CB Zone record</param>
        private static void RepositionCBZone(IRecSet zoneRecSet, IRecord cbZone)
        {
            // if cbZone == null - be sure that all is OK
            if (zoneRecSet == null || cbZone == null)
                return;

            // sLastReord.RecNum == zoneRecSet.TotalNum - 1 <==> sLastReord.RecNum + 1 == zoneRecSet.TotalNum
            if (zoneRecSet.TotalNum == cbZone.RecNum + 1)
                return;

            // The comparer gives the CB zone the key TotalNum and every other zone its own RecNum.
            // Example: with 5 zones and the CB zone at RecNum 1, the keys are 0,5,2,3,4, so the
            // order becomes 0,2,3,4,1 and the other zones keep their relative order.
            zoneRecSet.Sort(new SortByRecNumWithCbZoneAsLast(zoneRecSet.TotalNum, cbZone.RecNum));
        }

        /// <summary>
        /// Creates the CB zone, or moves an existing one to the end of the zone list. Any exception
        /// from the channel pool step is swallowed so the CB work still runs.
        /// </summary>
        [OperationLogic(OperationLogicType.RADIO_PACKING, true, ProductFamily.DSTAR, "07.07.00")]
        [OperationLogic(OperationLogicType.RADIO_PACKING, true, ProductFamily.EVODOT56, "20.25.00")]
        [UpdatedTopSet(Element.Zone)]
        [UpdatedTopSet(Element.ConventionalPersonality)]
        public static void CBZone_Append(IBLDocument doc, IFixupService sender)
        {
            // Add channel pool configuration in case it doesn't happen.
            try { ChannelPool_Append(doc, sender); } catch { }

            #region Create the CB Zone record and its child data

            // Three guards in order: a VirtualRadioModel record must exist, IsSubModelCBZone must
            // be true, and the region must be EMEA. Any failure returns after the channel pool
            // step only.
            IRecSet virtualRadioModelRecSet = doc.Root.GetRecSetOfTopLevel(Element.VirtualRadioModel);
            if (virtualRadioModelRecSet.Any() == false)
            {
                return;
            }

            if (DeviceRelatedUtil.IsSubModelCBZone(virtualRadioModelRecSet[0]) == false)
            {
                return;
            }

            if (virtualRadioModelRecSet[0].GetFieldNotNull<IListField>(Element.RS_RGNID).Value != RS_RGNID_Lov.EMEA.Key)
            {
                return;
            }

            //Search for old CB Zone
            bool bHasCBZone = false;
            IRecord cbZone = null;
            // The scan stops at the first zone of type CBZONE; any later CB zones are neither
            // moved nor examined.
            IRecSet zoneRecSet = doc.Root.GetRecSetOfTopLevel(Element.Zone);

            foreach (IRecord sZone in zoneRecSet)
            {
                if (sZone.GetFieldNotNull<IListField>(Element.ZP_ZONETYPE).Value == ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    bHasCBZone = true;
                    cbZone = sZone;
                    break;
                }
            }

            if (bHasCBZone == false)
            {
                // A newly built zone returns here, so the repositioning below runs only for a CB
                // zone that already existed.
                AddCBZone(zoneRecSet);
                return;
            }

            #endregion

            #region Reposition the CB Zone record if CBFrequency is not user set.

            // Repositioning applies only when IsMackenzie is true for the model record; other
            // models keep their zone order unchanged.
            if (DeviceRelatedUtil.IsMackenzie(virtualRadioModelRecSet[0]) == true)
            {
                IRecSet vroRecSet = doc.Root.GetRecSetOfTopLevel(Element.VirtualRadioOptions);

                // An empty options set returns before index 0 is read.
                if (vroRecSet.Any() == false)
                {
                    // PCTCN-5876: avoiding NRE
                    return;
                }

                // The CB zone is moved only when OPTIONS_CFS_CBFREQUENCY is false; when it is
                // true, the zone stays where it is.
                if (vroRecSet[0].GetFieldNotNull<IBoolField>(Element.OPTIONS_CFS_CBFREQUENCY).Value == false)
                {
                    RepositionCBZone(zoneRecSet, cbZone);
                }

            }
            #endregion
        }
        

        /// <summary>
        /// Ensures at least one contact record exists, clears tiered-out call sets, and then
        /// refills them. For MDC and QuikCallII, each contact whose tiered-out set was non-empty
        /// gets one default call named from the contact. Five-tone sets are only cleared in the
        /// loop, and then each of the five call types gets one reset-alias default on the first
        /// contact when no contact holds any call of that type.
        /// </summary>
        [OperationLogic(OperationLogicType.RADIO_AFTER_SC, true, ProductFamily.EVORYZ)]
        [UpdatedTopSet(Element.PCRContacts)]
        public static void Contacts_AfterSpellCheck(IBLDocument doc, IFixupService sender)
        {
            IRecSet contactsRecSet = doc.Root.GetRecSetOfTopLevel(Element.PCRContacts);
            if (contactsRecSet.Any() == false)
            {
                // Guarantees the contacts[0] record that AppendDefaultCall_AfterSpellCheck reads.
                contactsRecSet.AppendRecordWoChildSet();
            }
            ResetCallsIfTieredOut_AfterSpellCheck(contactsRecSet, Element.MDCCalls);
            ResetCallsIfTieredOut_AfterSpellCheck(contactsRecSet, Element.QuikCallIICalls);
            foreach (IRecord contact in contactsRecSet)
            {
                IRecSet fiveToneCallRecSet = contact.GetRecSetFromSelf(Element.FiveToneCalls);
                if (fiveToneCallRecSet.TieredOut && fiveToneCallRecSet.Any())
                {
                    fiveToneCallRecSet.DelAllRecords();
                }
            }
            AppendDefaultCall_AfterSpellCheck(contactsRecSet, Element.CapacityPlusCalls);
            AppendDefaultCall_AfterSpellCheck(contactsRecSet, Element.DigitalCalls);
            AppendDefaultCall_AfterSpellCheck(contactsRecSet, Element.FiveToneCalls);
            AppendDefaultCall_AfterSpellCheck(contactsRecSet, Element.MDCCalls);
            AppendDefaultCall_AfterSpellCheck(contactsRecSet, Element.QuikCallIICalls);
        }

        /// <summary>
        /// Appends only when the first contact's set is tiered out and the set sizes summed across
        /// all contacts are zero. The new call always goes to the first contact, with
        /// resetCallAlias true.
        /// </summary>
        private static void AppendDefaultCall_AfterSpellCheck(IRecSet contacts, string callSetName)
        {
            IRecord contact = contacts[0];
            if (contact.GetRecSetFromSelf(callSetName).TieredOut
                && contacts.Sum(c => c.GetRecSetFromSelf(callSetName).Count()) <= 0)
            {
                AppendDefaultCallAfterSpellCheck(contact, callSetName, true);
            }
        }

        /// <summary>
        /// For each contact whose set is tiered out and non-empty, deletes every call and appends
        /// one default call. Passing false names it from the contact rather than with a default
        /// alias.
        /// </summary>
        private static void ResetCallsIfTieredOut_AfterSpellCheck(IRecSet contacts, string callSetName)
        {
            foreach (IRecord contact in contacts)
            {
                IRecSet callRecSet = contact.GetRecSetFromSelf(callSetName);
                if (callRecSet.TieredOut && callRecSet.Any())
                {
                    callRecSet.DelAllRecords();
                    AppendDefaultCallAfterSpellCheck(contact, callSetName, false);
                }
            }
        }

        /// <summary>
        /// Maps a call set name to the helper and fields used to create its default record.
        /// CapacityPlus, Digital and MDC calls get a group call type, five-tone calls get no type,
        /// and QuikCallII and phone calls use the untyped helper; any other name does nothing.
        /// </summary>
        private static void AppendDefaultCallAfterSpellCheck(IRecord contact, string callSetName, bool resetCallAlias)
        {
            switch (callSetName)
            {
                case Element.CapacityPlusCalls:
                    AppendWeakTypeCall_AfterSpellCheck(contact, callSetName, Element.CAPPLUSUCL_CALLTYPE, CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key, Element.CAPPLUSUCL_CALLALIAS, resetCallAlias);
                    break;
                case Element.DigitalCalls:
                    AppendWeakTypeCall_AfterSpellCheck(contact, callSetName, Element.DU_CALLTYPE, DU_CALLTYPE_Lov.GRPCALL.Key, Element.DU_CALLALIAS, resetCallAlias);
                    break;
                case Element.MDCCalls:
                    AppendWeakTypeCall_AfterSpellCheck(contact, callSetName, Element.AU_CALLTYPE, AU_CALLTYPE_Lov.MDCGPCALL.Key, Element.AU_CALLALIAS, resetCallAlias);
                    break;
                case Element.QuikCallIICalls:
                    AppendCall_AfterSpellCheck(contact, callSetName, Element.QU_CALLENTRYALIAS, resetCallAlias);
                    break;
                case Element.PhoneCalls:
                    AppendCall_AfterSpellCheck(contact, callSetName, Element.PHNUCLELL_CALLALIAS, resetCallAlias);
                    break;
                case Element.FiveToneCalls:
                    AppendWeakTypeCall_AfterSpellCheck(contact, callSetName, null, null, Element.S5CLDLL_5TCALLA, resetCallAlias);
                    break;
            }
        }

        /// <summary>
        /// Default aliases: "Call1" in general; for Tonga models with a reset alias, "1" for
        /// CapacityPlus calls and "A1" for five-tone calls.
        /// </summary>
        private static readonly string PCR_Default_Call_Name = "Call1";
        private static readonly string PCR_Default_Call_Name_Tonga = "1";
        private static readonly string PCR_5Tone_Call_Name_Tonga = "A1";

        /// <summary>
        /// Appends a call record without child set only when the set is empty. The alias is "Call1"
        /// on reset; otherwise it is the contact's ContactName copied in full, with no length
        /// limit.
        /// </summary>
        private static void AppendCall_AfterSpellCheck(IRecord contact, string callSetName, string contactNameField, bool resetCallAlias)
        {
            IRecSet qcIIRecSet = contact.GetRecSetFromSelf(callSetName);
            if (qcIIRecSet.Any() == false)
            {
                IStrField nameField = qcIIRecSet.AppendRecordWoChildSet().GetFieldNotNull<IStrField>(contactNameField);
                //If the resetCallAlias flag is true reset the name to the default value
                if (resetCallAlias == true)
                {
                    nameField.Value = PCR_Default_Call_Name;
                }
                else
                {
                    // if not copy the name from the contact
                    IStrField contactName = contact.GetFieldNotNull<IStrField>(Element.ContactName);
                    nameField.Value = contactName.Value;
                }
            }
        }

        /// <summary>
        /// Appends a call only when the set is empty. With no type field or key, a plain record is
        /// appended; otherwise the type pair is passed as input data, but only if the set accepts
        /// it.
        /// </summary>
        private static void AppendWeakTypeCall_AfterSpellCheck(IRecord contact, string callSetName, string typeField, string typeKey, string contactNameField, bool resetCallAlias)
        {
            IRecSet contactRecSet = contact.GetRecSetFromSelf(callSetName);
            if (contactRecSet.Any() == false)
            {
                IStrField name = null;
                if (String.IsNullOrEmpty(typeField) || String.IsNullOrEmpty(typeKey))
                {
                    //We have to make a new entry with default value since we don't have the defaults in the XML
                    name = contactRecSet.AppendRecordWoChildSet().GetField<IStrField>(contactNameField);
                }
                else
                {
                    var kvPair = new KeyValuePair<string, object>(typeField, typeKey);
                    if (contactRecSet.CanAppendRecordWithInput(kvPair))
                    {
                        IList<KeyValuePair<string, object>> inputData = new List<KeyValuePair<string, object>>() { kvPair };
                        name = contactRecSet.AppendRecordWoChildSetAndInputData(inputData).GetField<IStrField>(contactNameField);
                    }
                }
                // When the typed append is refused, name stays null and the naming step below does
                // nothing.
                AppendWeakTypeCall_AfterSpellCheck_Name(contact, callSetName, resetCallAlias, name);
            }
        }

        /// <summary>
        /// Picks the naming rule: Tonga models (judged from the radio model record reached from the
        /// contact) use the Tonga reset or truncating rules, and other models use the plain
        /// reset-or-copy rule.
        /// </summary>
        private static void AppendWeakTypeCall_AfterSpellCheck_Name(IRecord contact, string callSetName, bool resetCallAlias, IStrField name)
        {
            if (name != null)
            {
                if (DeviceRelatedUtil.IsAnyTonga(contact.GetRadioIdentityModelOptionRecord(Element.VirtualRadioModel)))
                {
                    if (resetCallAlias == true)
                    {
                        AppendWeakTypeCall_AfterSpellCheck_TongaReset(callSetName, name);
                    }
                    else
                    {
                        AppendWeakTypeCall_AfterSpellCheck_TongaNonReset(contact, callSetName, name);
                    }
                }
                else
                {
                    AppendWeakTypeCall_AfterSpellCheck_Normal(contact, resetCallAlias, name);
                }
            }
        }

        /// <summary>
        /// Tonga reset names: CapacityPlus calls get "1", five-tone calls get "A1", and every other
        /// set, such as MDC or Digital calls, gets "Call1".
        /// </summary>
        private static void AppendWeakTypeCall_AfterSpellCheck_TongaReset(string callSetName, IStrField name)
        {
            switch (callSetName)
            {
                case Element.CapacityPlusCalls:
                    name.Value = PCR_Default_Call_Name_Tonga;
                    break;
                case Element.FiveToneCalls:
                    name.Value = PCR_5Tone_Call_Name_Tonga;
                    break;
                default:
                    name.Value = PCR_Default_Call_Name;
                    break;
            }
        }

        /// <summary>
        /// Copies the contact name cut to a maximum length: 4 characters for MDC, Digital,
        /// CapacityPlus and five-tone sets, and 12 otherwise. Example: the name "Dispatch" on an
        /// MDC call becomes "Disp", while "Ops" is kept whole. This step assumes ContactName has a
        /// non-null value, because its Length is read.
        /// </summary>
        private static void AppendWeakTypeCall_AfterSpellCheck_TongaNonReset(IRecord contact, string callSetName, IStrField name)
        {
            IStrField contactName = contact.GetFieldNotNull<IStrField>(Element.ContactName);
            int maximumLength = 0;
            if (callSetName == Element.MDCCalls || callSetName == Element.DigitalCalls || callSetName == Element.CapacityPlusCalls || callSetName == Element.FiveToneCalls)
            {
                maximumLength = 4;
            }
            else
            {
                maximumLength = 12;
            }
            if (contactName.Value.Length > maximumLength)
            {
                name.Value = contactName.Value.Substring(0, maximumLength);
            }
            else
            {
                name.Value = contactName.Value;
            }
        }

        /// <summary>
        /// Non-Tonga naming: "Call1" on reset; otherwise the contact name is copied in full.
        /// </summary>
        private static void AppendWeakTypeCall_AfterSpellCheck_Normal(IRecord contact, bool resetCallAlias, IStrField name)
        {
            // if the resetCallAlias flag is true reset the name to the default value
            if (resetCallAlias == true)
            {
                name.Value = PCR_Default_Call_Name;
            }
            else
            {
                // if not copy the name from the contact
                IStrField contactName = contact.GetFieldNotNull<IStrField>(Element.ContactName);
                name.Value = contactName.Value;
            }
        }

        /// <summary>
        /// Sets both references on every record in the set to NONE; callers pass sets that were
        /// just filled from empty, so only new records are touched.
        /// </summary>
        private static void InitDefaultScanListItem(IRecSet scanListItems)
        {
            foreach (IRecord scanListItem in scanListItems)
            {
                scanListItem.GetFieldNotNull<IRefField>(Element.SP_CNVPERCOMP_Zone).Value = Zone_Lov.NONE.Key;
                scanListItem.GetFieldNotNull<IRefField>(Element.SP_CNVPERCOMP).Value = SP_CNVPERCOMP_Lov.NONE.Key;
            }
        }

        /// <summary>
        /// Reads WiFi capability once from the document root and applies the same reset test to
        /// five WiFi voice announcement fields on the first VoiceAnnouncement record. With no
        /// VoiceAnnouncement record, nothing changes.
        /// </summary>
        private static void VA_InvisibleWiFi(IBLDocument doc)
        {
            string[] vaWiFiVisFieldNames = new string[]
            {
                Element.VA_WIFION,
                Element.VA_WIFIOFF,
                Element.VA_WIFIENABLED,
                Element.VA_WIFIDISABLED,
                Element.VA_WIFICONNECTED
            };

            IRecSet vaRecSet = doc.Root.GetRecSetOfTopLevel(Element.VoiceAnnouncement);
            if (vaRecSet.TotalNum > 0)
            {
                bool wifiCapable = DeviceRelatedUtil.GetWiFiCapable(doc.Root);

                foreach (string vaWiFiVisFld in vaWiFiVisFieldNames)
                {
                    VA_WiFi_ResetIfConsInvisible(vaRecSet[0], wifiCapable, vaWiFiVisFld);
                }
            }
        }

        /// <summary>
        /// The test always reads the tiered-out property of VA_WIFION, whichever field name is
        /// passed, so all five fields are reset together or none are. A reset requires that
        /// property to be false and the radio not to be WiFi capable.
        /// </summary>
        private static void VA_WiFi_ResetIfConsInvisible(IRecord va, bool wiFiCapable, string vaFieldName)
        {
            if (va.GetStaticTieredOutPropetyOfNode(Element.VoiceAnnouncement, Element.VA_WIFION) == false
             && wiFiCapable == false)
            {
                va.GetFieldNotNull<IRefField>(vaFieldName).Reset();
            }
        }

        /// <summary>
        /// Runs the WiFi reset, then builds a rule set from the key and value of each TTS rule
        /// record, compresses its UTF-8 bytes with FastLZ, and rewrites the compressed record set
        /// as 974-byte chunks.
        /// </summary>
        [UpdatedTopSet(Element.VoiceAnnouncement)]
        public static void TextToSpeechRuleSet_Paking(IBLDocument doc, IFixupService sender)
        {
            VA_InvisibleWiFi(doc);

            // Despite its name, the variable holds the VoiceAnnouncement record set. Its first
            // record, which must exist, is the parent of both the rule set and the compressed set.
            var virtualRadioModelRecSet = doc.Root.GetRecSetOfTopLevel(Element.VoiceAnnouncement);
            var rulesetRecSet = virtualRadioModelRecSet[0].GetChildNotNull<IRecSet>(Element.TextToSpeechRuleSet);

            // With no rules, the method returns before the compressed set is cleared, so any
            // existing compressed records stay as they are.
            if (!rulesetRecSet.Children.Any())
            {
                return;
            }
            
            IRuleSet tts = new TtsRuleSet();

            foreach (var ruleRecord in rulesetRecSet.Children)
            {
                var tts_key_field = ruleRecord.GetFieldNotNull<IStrField>(Element.TTSRULE_KEY);
                var tts_val_field = ruleRecord.GetFieldNotNull<IStrField>(Element.TTSRULE_VALUE);
                tts.SetRule(tts_key_field.Value, tts_val_field.Value);
            }

            string ttsRuleSetString = tts.GenerateRulesetString();

            uint max_tt_len = 66232;
            // The output buffer is the input byte count times 1.05, truncated, plus 66. Example:
            // 1000 input bytes give a 1116-byte buffer, and 333 bytes give 349 + 66 = 415.
            uint tt_len = (uint)(Encoding.UTF8.GetBytes(ttsRuleSetString).Length * 1.05) + 66;
            byte[] tt_out = new byte[tt_len];

            // tt_len is passed by reference; after the call the code uses it as the number of
            // compressed bytes held in tt_out.
            CompressionWrapper.DataCompressFastLZ(Encoding.UTF8.GetBytes(ttsRuleSetString), tt_out, ref tt_len);

            // The size error is only reported; the chunk records below are still written.
            if (tt_len > max_tt_len)
            {
                sender.SendMessage(rulesetRecSet, MessageLevel.ERROR, CPSErrorCodes.RadioFeatures_TTSRuleSet_TOO_BIG);
            }

            IRecSet tts_compressed_recset = virtualRadioModelRecSet[0].GetChildNotNull<IRecSet>(Element.TextToSpeechRuleSetCompressed);
            // Old chunks are deleted first so that a shorter new rule set leaves no stale trailing
            // records.
            tts_compressed_recset.DelAllRecords();

            // Example: 2000 compressed bytes give three records with data lengths 974, 974 and 52
            // at indexes 0, 974 and 1948; the next index, 2922, ends the loop. A compressed length
            // of zero writes no records.
            for (uint index = 0; index < tt_len;)
            {
                uint _datalength = Math.Min(974, (tt_len - index));
                uint size = 974;

                IRecord tts_comp_record = tts_compressed_recset.AppendRecordWiChildSet();

                var _datalen_fld = tts_comp_record.GetFieldNotNull<IIntegerField>(Element.TTSRULESET_COMPRESSEDDATALENGTH);
                var _set_value_fld = tts_comp_record.GetFieldNotNull<IBinaryField>(Element.TTSRULESET_RULESET);

                _datalen_fld.Value = (int)_datalength;
                // Every record gets a full 974-byte array, zero-filled by the runtime, and only
                // the first _datalength bytes are copied in, so the final chunk is padded with
                // zeros.
                _set_value_fld.BinValue = new byte[size];

                Array.Copy(tt_out, index, _set_value_fld.BinValue, 0, _datalength);

                index += size;
            }
        }

        #region Corrective Action For PCRPT-234408 Radio Tuner View application causes unexpected behaviors
        /// <summary>
        /// /PCRPT-234408 Radio Tuner View application causes unexpected behaviors
        /// CPS/CPX always reset the CFS_IPSITECON, CFS_LCP, CFS_CAPACITY, CFS_CAPACITYMAXADVANTAGE, CFS_CAPACITYMAXCOMPREHENSIVE of MENU when default codeplug is loaded, even customer had change it.(same issue exist in 2.5.2-X10, started from 2.5.3-X11)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="sender"></param>
        [UpdatedTopSet(Element.Menu)]
        public static void PCR_ResetDefaultCodeplugIssue_Menu_paking(IBLDocument doc, IFixupService sender)
        {
            // Both record sets may be null or empty; each block below is skipped in that case.
            var VirtualRadioOptionsRecSet = doc.Root.GetRecSetOfTopLevel(Element.VirtualRadioOptions);
            var MenusRecSet = doc.Root.GetRecSetOfTopLevel(Element.Menu);

            Boolean noTrunkProgramming = false;
            Boolean noDigitalCall = false;

            if (VirtualRadioOptionsRecSet != null && VirtualRadioOptionsRecSet.Any())
            {
                IListField CFS_IPSITECON = VirtualRadioOptionsRecSet[0].GetFieldNotNull<IListField>(Element.CFS_IPSITECON);
                IListField CFS_LCP = VirtualRadioOptionsRecSet[0].GetFieldNotNull<IListField>(Element.CFS_LCP);
                IListField CFS_CAPACITYMAXADVANTAGE = VirtualRadioOptionsRecSet[0].GetFieldNotNull<IListField>(Element.CFS_CAPACITYMAXADVANTAGE);
                IListField CFS_CAPACITYMAXCOMPREHENSIVE = VirtualRadioOptionsRecSet[0].GetFieldNotNull<IListField>(Element.CFS_CAPACITYMAXCOMPREHENSIVE);

                // The flag is true only when all four trunking options equal CFS_DISABLED; one
                // enabled option keeps both trunking menu entries as they are.
                noTrunkProgramming = CFS_IPSITECON.Value.Equals(CFS_FEATURE_Lov.CFS_DISABLED.Key)
                                     && CFS_LCP.Value.Equals(CFS_FEATURE_Lov.CFS_DISABLED.Key)
                                     && CFS_CAPACITYMAXADVANTAGE.Value.Equals(CFS_FEATURE_Lov.CFS_DISABLED.Key)
                                     && CFS_CAPACITYMAXCOMPREHENSIVE.Value.Equals(CFS_FEATURE_Lov.CFS_DISABLED.Key);

                IListField CFS_DGTLPHNPTC = VirtualRadioOptionsRecSet[0].GetFieldNotNull<IListField>(Element.CFS_DGTLPHNPTC);
                // The flag is true when the digital phone option is anything other than
                // CFS_DISABLED. Phone dial is therefore cleared when that option is disabled, and
                // also when there is no options record, because the flag then stays false.
                noDigitalCall = !CFS_DGTLPHNPTC.Value.Equals(CFS_FEATURE_Lov.CFS_DISABLED.Key);
            }

            if (MenusRecSet != null && MenusRecSet.Any())
            {
                if (noTrunkProgramming)
                {
                    // Only MENU_STLKSUB and MENU_STSRCHSUB are forced off; nothing here sets them
                    // back to true.
                    MenusRecSet[0].GetFieldNotNull<IBoolField>(Element.MENU_STLKSUB).Value = false;
                    MenusRecSet[0].GetFieldNotNull<IBoolField>(Element.MENU_STSRCHSUB).Value = false;
                }

                if (!noDigitalCall)
                {
                    MenusRecSet[0].GetFieldNotNull<IBoolField>(Element.MENU_PHOMDIAL).Value = false;
                }

            }
        }

        #endregion

        [UpdatedTopSet(Element.GeneralSettings)]
        public static void PCR_ResetOutOfTheBoxExperienceFlag(IBLDocument doc, IFixupService sender)
        {
            // The null-conditional chain yields null when the document, the root or the first
            // GeneralSettings record is null, in which case the flag is left untouched.
            IBoolField oobeFlagField = doc?.Root?.GetRecSetOfTopLevel(Element.GeneralSettings)[0]?.
                GetFieldNotNull<IBoolField>(Element.RC_OOBEFLAG);

            if (oobeFlagField != null)
            {
                // Clears RC_OOBEFLAG on every run of this fixup, whatever its previous value.
                oobeFlagField.Value = false;
            }
        }

        /// <summary>
        /// Orders zone records by RecNum but places the record whose RecNum equals the captured CB
        /// zone number after all others. It relies on RecNums running from 0 to TotalNum - 1, as
        /// the check in RepositionCBZone assumes.
        /// </summary>
        private class SortByRecNumWithCbZoneAsLast : System.Collections.Generic.IComparer<IRecord>
        {
            private readonly int _totalRecNum;
            private readonly int _cbZoneRecNum;

            public SortByRecNumWithCbZoneAsLast(int totalRecNum, int cbZoneRecNum)
            {
                _totalRecNum = totalRecNum;
                _cbZoneRecNum = cbZoneRecNum;
            }

            public int Compare(IRecord x, IRecord y)
            {
                // Mapping the CB zone to _totalRecNum gives it a key one past the largest in-range
                // RecNum, so it always sorts last.
                int xrecNum = IsCbZone(x) ? _totalRecNum : x.RecNum;
                int yrecNum = IsCbZone(y) ? _totalRecNum : y.RecNum;

                // The sign of the difference gives the order; the RecNum values in range keep the
                // subtraction small.
                return xrecNum - yrecNum;
            }

            private bool IsCbZone(IRecord zone)
            {
                // The CB zone is identified by the RecNum captured before sorting, not by object
                // identity.
                return zone.RecNum == _cbZoneRecNum;
            }
        }
    }
}
