/*
 * Holds static classifier hooks, each bound by attribute to a BL record type, a product family and
 * sometimes a firmware range. Each hook receives a BL record and its CP field container and writes
 * CPValues into named CP fields. All three DMR3Channels entry points call one shared routine with
 * a PCRVersion. That routine collects the channel fields into an arguments object and dispatches
 * on the CP block name to the revert-channel, control-channel or flexible-channel handling. The
 * version decides whether UUIDs or physical channel ids are written. System and site hooks get CP
 * indices from a Dmr3Map lookup and write them as IshItemName references. GetBlockName works out
 * the block name for both records and list entries.
 */
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    [CPStructureClassifier(ProductFamily.APX | ProductFamily.PCR_REPEATER | ProductFamily.PCR_BASE_RADIO | ProductFamily.PCR | ProductFamily.PCR_FLEXCODE)]
    public static class CpRecordClassifier
    {
        /// <summary>
        /// Acts only on the BASE_REPEATER_CMP_TYPE block. It writes port 65000 into the BL field of
        /// every ConventionalPersonality record whose personality type is not DMR3 trunking; it
        /// does not write into cpRec.
        /// </summary>
        [CPStructureClassifier("GeneralSettings", ProductFamily.PCR_REPEATER | ProductFamily.PCR_BASE_RADIO)]
        public static void ClassifyCPStructureByIdentifiers_GeneralSettings(IRecord blRec, ICPFieldContainer cpRec)
        {

            if (cpRec.GetBlockName() == "BASE_REPEATER_CMP_TYPE")
            {
                foreach (var rec in blRec.GetRecSetOfTopLevel("ConventionalPersonality"))
                {
                    string perType = rec.GetFieldNotNull<IListField>("CP_PERSTYPE").Value;
                    if (perType != CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
                    {
                        // BR_EMERALDREPEATERBASEUDPPORT
                        rec["BR_EMERALDREPEATERBASEUDPPORT"].CPValue = 65000;
                    }
                }
            }
        }

        /// <summary>
        /// The CP TX frequency receives the BL receive frequency, and the CP RX frequency receives
        /// the BL transmit frequency. The revert and control channel blocks use the same crossover.
        /// </summary>
        [CPStructureClassifier("DMR3FlexibleChannelPlanList", ProductFamily.APX | ProductFamily.PCR_FLEXCODE)]
        public static void ClassifyCPStructureByIdentifiers_DMR3FlexibleChannelPlanList(IRecord blRec, ICPFieldContainer cpRec)
        {
            IDecimalField rxFreq = blRec.GetFieldNotNull<IDecimalField>("FLXCHANPLANLISTDLL_RXFREQUENCY_SU");
            IDecimalField txFreq = blRec.GetFieldNotNull<IDecimalField>("FLXCHANPLANLISTDLL_TXFREQUENCY_SU");
            cpRec["FLXCHANPLANLISTDLL_TXFREQUENCY"].CPValue = rxFreq.CPValue;
            cpRec["FLXCHANPLANLISTDLL_RXFREQUENCY"].CPValue = txFreq.CPValue;
        }

        /// <summary>
        /// Every channel field is read up front for every block, including fields the chosen block
        /// never uses.
        /// </summary>
        private static void ClassifyCPStructureByIdentifiers_DMR3ChannelSet(IRecord blRec, ICPFieldContainer cpRec, PCRVersion CPVer)
        {
            var arguments = new ClassifyCpStructureByIdentifiersArguments
            {
                BlRec = blRec,
                CpRec = cpRec,
                CpVer = CPVer,
                RxFreq = blRec.GetFieldNotNull<IDecimalField>("DMR3CHAN_RXFREQ"),
                TxFreq = blRec.GetFieldNotNull<IDecimalField>("DMR3CHAN_TXFREQ"),
                ColorCode = blRec.GetFieldNotNull<IIntegerField>("DMR3CHAN_COLORCODE"),
                ModeOfOperation = blRec.GetFieldNotNull<IListField>("DMR3CHAN_MODEOFOPERATION"),
                Alias = blRec.GetFieldNotNull<IStrField>("DMR3CHAN_ALIAS"),
                Slot1 = blRec.GetFieldNotNull<IBoolField>("S1SCHGPSSLTEN"),
                Slot2 = blRec.GetFieldNotNull<IBoolField>("S2SCHGPSSLTEN"),
                ChannelID = blRec.GetFieldNotNull<IIntegerField>("DMR3CHAN_CHANNELID"),
                IsFixed = blRec.GetFieldNotNull<IBoolField>("DMR3CHAN_FIXED"),
            };

            // Any slot selection other than the SLOT1 key, including an empty one, maps to the
            // SLOT2 value.
            string entryValue = blRec.GetFieldNotNull<IListField>("DMR3CHAN_SLOTSELECT").Value;
            if (entryValue == DMR3CHAN_SLOTSELECT_Lov.SLOT1.Key)
            {
                arguments.Slotnum = DMR3CHAN_SLOTSELECT_Lov.SLOT1.Value;
            }
            else
            {
                arguments.Slotnum = DMR3CHAN_SLOTSELECT_Lov.SLOT2.Value;
            }

            // A 36-character GUID string with four hyphens becomes 32 hex characters. Anything
            // longer is cut to 32. The UUID is only written for versions below V_10_05.
            string uuid = blRec.UUID.Replace("-", "");
            if (uuid.Length > 32)
            {
                uuid = uuid.Substring(0, 32);
            }

            arguments.Uuid = uuid;
            arguments.BlkName = cpRec.GetBlockName();

            ClassifyCPStructureByIdentifiers_DMR3ChannelSet_BlkName(arguments);
        }

        private static void ClassifyCPStructureByIdentifiers_DMR3ChannelSet_BlkName(ClassifyCpStructureByIdentifiersArguments arguments)
        {
            // A block name that matches no case leaves the CP record unchanged.
            switch (arguments.BlkName)
            {
                case "DMR3_REVERT_CHN_LIST_TYPE":
                    ClassifyCPStructureByIdentifiers_DMR3ChannelSet_BlkNameDmr3RevertChannel(arguments);
                    break;
                case "DMR3_CONTROL_CHANNEL_LIST_TYPE":
                    ClassifyCPStructureByIdentifiers_DMR3ChannelSet_BlkNameDmr3ControlChannel(arguments);
                    break;
                case "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE":
                    // The flexible channel list gets a UUID only before V_10_05, but it always
                    // gets the alias.
                    if (arguments.CpVer < PCRVersion.V_10_05)
                    {
                        arguments.CpRec["FLXCHANPLANLISTDLL_UUID"].CPValue = arguments.Uuid;
                    }

                    arguments.CpRec["FLXCHANPLANLISTDLL_CHANNELALIAS"].CPValue = arguments.Alias.CPValue;
                    break;
            }
        }

        /// <summary>
        /// Before V_10_05 the revert entry is tied by UUID. From V_10_05 it gets the physical
        /// channel id and a plan option of 0 when the channel is fixed, or 1 otherwise.
        /// </summary>
        private static void ClassifyCPStructureByIdentifiers_DMR3ChannelSet_BlkNameDmr3RevertChannel(ClassifyCpStructureByIdentifiersArguments arguments)
        {
            if (arguments.CpVer < PCRVersion.V_10_05)
            {
                arguments.CpRec["RCLISTDLL_UUID"].CPValue = arguments.Uuid;
            }
            else
            {
                arguments.CpRec["RCLISTDLL_PHYSICALCHANNELID"].CPValue = arguments.ChannelID.Value;
                arguments.CpRec["RCLISTDLL_CHANNELPLANOPTION"].CPValue = arguments.IsFixed.Value ? 0 : 1;
            }

            arguments.CpRec["RCLISTDLL_CHANNELALIAS"].CPValue = arguments.Alias.CPValue;
            arguments.CpRec["RCLISTDLL_TXFREQUENCY"].CPValue = arguments.RxFreq.CPValue;
            arguments.CpRec["RCLISTDLL_RXFREQUENCY"].CPValue = arguments.TxFreq.CPValue;
            arguments.CpRec["RCLISTDLL_COLORCODE"].CPValue = arguments.ColorCode.CPValue;

            string entryValue = arguments.BlRec.GetFieldNotNull<IListField>("DMR3CHAN_TYPE").Value;

            // Single-slot data revert channels always take the slot 2 settings, whatever the entry
            // index.
            if (entryValue == DMR3CHANTYPE_Lov.SINGLE_SLOT_DATA_REVERT_CHAN.Key)
            {
                SetSlotNumber2(arguments.CpRec, arguments.Slot2);
                return;
            }

            // Other revert channels alternate by CP entry index: index 0 gets slot 1 with the
            // Slot1 GPS flag, index 1 gets slot 2, index 2 gets slot 1 again, and so on.
            if (arguments.CpRec.Index % 2 == 0)
            {
                arguments.CpRec["RCLISTDLL_SLOTNUMBER"].CPValue = DMR3CHAN_SLOTSELECT_Lov.SLOT1.Value;
                arguments.CpRec["RCLISTDLL_EGPSENABLE"].CPValue = arguments.Slot1.Value;
            }
            else
            {
                SetSlotNumber2(arguments.CpRec, arguments.Slot2);
            }
        }

        /// <summary>
        /// Mirrors the revert handling, but here the plan option is written as the negated fixed
        /// flag instead of 0 or 1, and the slot comes from the slot selection instead of the entry
        /// index.
        /// </summary>
        private static void ClassifyCPStructureByIdentifiers_DMR3ChannelSet_BlkNameDmr3ControlChannel(ClassifyCpStructureByIdentifiersArguments arguments)
        {
            if (arguments.CpVer < PCRVersion.V_10_05)
            {
                arguments.CpRec["CCLDLL_UUID"].CPValue = arguments.Uuid;
            }
            else
            {
                arguments.CpRec["CCLDLL_PHYSICALCHANNELID"].CPValue = arguments.ChannelID.Value;
                arguments.CpRec["CCLDLL_CHANNELPLANOPTION"].CPValue = !arguments.IsFixed.Value;
            }

            arguments.CpRec["CCLDLL_TX_FREQUENCY"].CPValue = arguments.RxFreq.CPValue;
            arguments.CpRec["CCLDLL_RXFREQUENCY"].CPValue = arguments.TxFreq.CPValue;
            arguments.CpRec["CCLDLL_COLORCODE"].CPValue = arguments.ColorCode.CPValue;
            // Mode of operation is written only from V_14 on.
            if (arguments.CpVer >= PCRVersion.V_14)
            {
                arguments.CpRec["CCLDLL_MODEOFOPERATION"].CPValue = arguments.ModeOfOperation.CPValue;
            }

            arguments.CpRec["CCLDLL_SLOTNUMBER"].CPValue = arguments.Slotnum;
            arguments.CpRec["CCLDLL_CHANNELALIAS"].CPValue = arguments.Alias.CPValue;
        }

        /// <summary>
        /// Shared by both slot-2 paths of the revert block so that they set the slot number and the
        /// GPS flag the same way.
        /// </summary>
        private static void SetSlotNumber2(ICPFieldContainer cpRec, IBoolField slot2)
        {
            cpRec["RCLISTDLL_SLOTNUMBER"].CPValue = DMR3CHAN_SLOTSELECT_Lov.SLOT2.Value;
            cpRec["RCLISTDLL_EGPSENABLE"].CPValue = slot2.Value;
        }

        /// <summary>
        /// Firmware 10.00.00 to 10.04.99 passes V_6, which the channel routines compare against
        /// V_10_05 and V_14.
        /// </summary>
        [CPStructureClassifier("DMR3Channels", ProductFamily.APX, "10.00.00-10.04.99")]
        public static void ClassifyCPStructureByIdentifiers_DMR3Channel2dot6(IRecord blRec, ICPFieldContainer cpRec)
        {
            ClassifyCPStructureByIdentifiers_DMR3ChannelSet(blRec, cpRec, PCRVersion.V_6);
        }

        /// <summary>
        /// Firmware 14.00.00 and all PCR_FLEXCODE channels pass V_14, which also makes the routines
        /// write the control channel mode of operation.
        /// </summary>
        [CPStructureClassifier("DMR3Channels", ProductFamily.APX, "14.00.00")]
        [CPStructureClassifier("DMR3Channels", ProductFamily.PCR_FLEXCODE)]
        public static void ClassifyCPStructureByIdentifiers_DMR3Channel2dot9(IRecord blRec, ICPFieldContainer cpRec)
        {
            ClassifyCPStructureByIdentifiers_DMR3ChannelSet(blRec, cpRec, PCRVersion.V_14);
        }

        /// <summary>
        /// Firmware 10.05.00 to 13.00.99 passes V_10_05, which is not below itself, so the physical
        /// channel id branches are taken instead of the UUID ones.
        /// </summary>
        [CPStructureClassifier("DMR3Channels", ProductFamily.APX, "10.05.00-13.00.99")]
        public static void ClassifyCPStructureByIdentifiers_DMR3Channel(IRecord blRec, ICPFieldContainer cpRec)
        {
            ClassifyCPStructureByIdentifiers_DMR3ChannelSet(blRec, cpRec, PCRVersion.V_10_05);
        }

        [CPStructureClassifier("DMR3Systems", ProductFamily.APX | ProductFamily.PCR_FLEXCODE)]
        public static void ClassifyCPStructureByIdentifiers_DMR3System1(IRecord blRec, ICPFieldContainer cpRec)
        {
            Dmr3GlobalSystemObject g_Dmr3System = ((IDmr3Map)new Dmr3Map()).RetreiveDmr3Map<Dmr3GlobalSystemObject>(Dmr3Types.Dmr3System, blRec);

            // A preferRecCpIndex of -1 means there is no preferred site entry, so the field keeps
            // its existing value.
            if (g_Dmr3System.preferRecCpIndex != -1)
            {
                cpRec["DMR3SYS_DMR3PREFERREDSITEITEM"].CPValue = new IshItemName(3939, g_Dmr3System.preferRecCpIndex);
            }

            if (g_Dmr3System.flexibleRecFlag)
            {
                cpRec["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"].CPValue = new IshItemName(3945, g_Dmr3System.flexibleCpIndx);
            }

            // put 'par' value in
            IRefField site = blRec.ListAllReferFields().FirstOrDefault(a => a.Name == "SS_SYSTEM");
            // The PAR value is taken from the DMR3SYS_PAR sibling of the first reference field
            // named SS_SYSTEM.
            cpRec["DMR3SYS_PAR"].CPValue = site.GetSiblingNotNull<IListField>("DMR3SYS_PAR").CPValue;

            cpRec["DMR3SYS_DMR3SITELISTITEM"].CPValue = new IshItemName(3959, g_Dmr3System.CPIndex);
        }

        [CPStructureClassifier("DMR3Sites", ProductFamily.APX | ProductFamily.PCR_FLEXCODE)]
        public static void ClassifyCPStructureByIdentifiers_DMR3Site1(IRecord blRec, ICPFieldContainer cpRec)
        {
            Dmr3GlobalSiteObject dmr3site = ((IDmr3Map)new Dmr3Map()).RetreiveDmr3Map<Dmr3GlobalSiteObject>(Dmr3Types.Dmr3Site, blRec);
            // The two site blocks are told apart by whether the container has a
            // PREFERSITELISTDLL_DMR3SITEDLLITEM field. Site-list entries lack it and get channel
            // references; preferred-site entries have it and get a site reference plus a level.
            if (cpRec["PREFERSITELISTDLL_DMR3SITEDLLITEM"] == null)
            {

                cpRec["SLIST_CCISHITEM"].CPValue = new IshItemName(3957, dmr3site.recCCIndex);
                // A recREIndex of -1 means the site has no revert channel, so that reference is
                // left unset.
                if (dmr3site.recREIndex != -1)
                {
                    cpRec["SLIST_REVERT_CHANNEL_ISH_ITEM"].CPValue = new IshItemName(3943, dmr3site.recREIndex);
                }

            }
            else
            {
                IListField preferField = GetSSSite(blRec).GetSiblingNotNull<IListField>("DSS_PREFEREDLEVEL");
                cpRec["PREFERSITELISTDLL_DMR3SITEDLLITEM"].CPValue = new IshItemName(3958, dmr3site.CPIndex);
                // The preference level is found by mapping the choice's display string back to its
                // CP value through the field's ValueChoiceMap.
                cpRec["PREFERSITELISTDLL_PREFERENCELEVEL"].CPValue = preferField.ValueChoiceMap.FindCPValueByStringValue(preferField.Value);
            }
        }

        [CPStructureClassifier("AdjacentSites", ProductFamily.PCR)]
        public static void ClassifyCPStructureByIdentifiers_AdjacentSites(IRecord blRec, ICPFieldContainer cpRec)
        {
            switch (cpRec.GetBlockName())
            {
                case "Adj_Site_Data":
                    {
                        cpRec["SiteID"].CPValue = blRec.GetFieldNotNull<IIntegerField>("ADJACENT_SITEID").Value;
                        break;
                    }

                case "Adj_Site_Data_Version":
                    {
                        // The Unix epoch is converted to local time, so Time_Stamp counts seconds
                        // from the local-time epoch to the local time now.
                        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

                        // Both schema versions start at 1, and each one is replaced by the field's
                        // Default when that field exists. The TC version starts from the value
                        // already chosen: if ADJ_SCHEMA_VERSION defaults to 3 and there is no
                        // ADJ_TC_SCHEMA_VERSION field, both are written as 3.
                        int schemaVersion = 1;
                        IRecord adjRecord = blRec.GetIntraTopSetRecord("DMR3Systems");
                        IIntegerField field = adjRecord.GetField<IIntegerField>("ADJ_SCHEMA_VERSION");
                        if (field != null)
                        {
                            schemaVersion = field.Default;
                        }

                        cpRec["Schema_Version"].CPValue = schemaVersion;
                        field = adjRecord.GetField<IIntegerField>("ADJ_TC_SCHEMA_VERSION");
                        if (field != null)
                        {
                            schemaVersion = field.Default;
                        }

                        cpRec["TC_Schema_Version"].CPValue = schemaVersion;
                        // The cast to int drops any fractional seconds.
                        cpRec["Time_Stamp"].CPValue = (int)DateTime.Now.Subtract(startTime).TotalSeconds;
                        break;
                    }
            }
        }

        /// <summary>
        /// Records use their own name and list entries use their parent's name, with the last index
        /// removed by CompileUtility.RemoveLastIndex. Any other container type throws
        /// ArgumentException, and the ?. operators keep the message safe to build when the item or
        /// its type is null.
        /// </summary>
        private static string GetBlockName(this ICPFieldContainer cpItem)
        {
            if (cpItem is ICPRecord)
            {
                return CompileUtility.RemoveLastIndex((cpItem as ICPRecord).Name);
            }

            if (cpItem is ICPListEntry)
            {
                return CompileUtility.RemoveLastIndex((cpItem as ICPListEntry).Parent.Name);
            }

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "incorrect type of {0}", cpItem?.IshItem?.Type));
        }

        /// <summary>
        /// Returns the first reference field named DSS_SITE, or null if the record has none.
        /// </summary>
        private static IRefField GetSSSite(IRecord dmr3site)
        {
            return dmr3site.ListAllReferFields().FirstOrDefault(a => a.Name == "DSS_SITE");
        }
    }
}
