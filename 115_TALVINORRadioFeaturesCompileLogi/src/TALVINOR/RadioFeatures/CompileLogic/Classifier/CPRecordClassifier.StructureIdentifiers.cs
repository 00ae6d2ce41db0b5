/*
 * Static classifier hooks that fill CP structure fields from business-layer records, each tagged
 * with a structure name, product families and sometimes a firmware version range. Every hook
 * receives a BL record and the CP container being built. Several choose a branch from the
 * container's block name, which GetBlockName takes from the record name or from a list entry's
 * parent name. The three DMR3Channels hooks differ only in the version they pass to one shared
 * helper, and the DMR3 system and site hooks ask a Dmr3Map for CP indices to build IshItemName
 * references.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    #region Using directives

    using System;
    using System.Globalization;
    using System.Linq;
    using BL.Compile.Interface;
    using BL.Compile.Interface.CPValue;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.CompileLogic.Helper;
    using TALVINOR.RadioFeatures.Consts;

    #endregion

    #region Class CPRecordClassifier

    /// <summary>
    /// This class contains custom identifiers for better control of sophisticated CPStrucutre
    /// </summary>
    [CPStructureClassifier(ProductFamily.MN | ProductFamily.Repeater | ProductFamily.MNRepeater | ProductFamily.MNIS)]
    public static class CPRecordClassifier
    {
        #region CustomClassifiers

        /// <summary>
        /// Classifies the cp structure by identifiers_ general settings.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("GeneralSettings", ProductFamily.Repeater | ProductFamily.MNRepeater)]
        public static void ClassifyCPStructureByIdentifiers_GeneralSettings(IRecord blRec, ICPFieldContainer cpRec)
        {
            // Acts only on the BASE_REPEATER_CMP_TYPE block; for any other block the method writes
            // nothing.
            if (GetBlockName(cpRec) == "BASE_REPEATER_CMP_TYPE")
            {
                foreach (IRecord cpSet in blRec.GetRecSetOfTopLevel("ConventionalPersonality"))
                {
                    // Each personality in the top-level set that is not DMR3 trunking gets port
                    // 65000, while DMR3 trunking personalities keep their value.
                    if (cpSet.GetField<IListField>("CP_PERSTYPE").Value != CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
                    {
                        cpSet["BR_EMERALDREPEATERBASEUDPPORT"].CPValue = 65000; //Set to 0xFDE8 when it is not DMR3, This is based on design decision
                    }
                }
            }
        }

        /// <summary>
        /// Classifies the cp structure by identifiers_DMR3 flexiblechannelplanlist.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("DMR3FlexibleChannelPlanList", ProductFamily.MN)]
        public static void ClassifyCPStructureByIdentifiers_DMR3FlexibleChannelPlanList(IRecord blRec, ICPFieldContainer cpRec)
        {
            // Copies the CP values of the two _SU frequency fields into the entry's TX and RX
            // frequency fields without any conversion.
            IDecimalField txFreq = blRec.GetField<IDecimalField>("FLXCHANPLANLISTDLL_RXFREQUENCY_SU");
            IDecimalField rxFreq = blRec.GetField<IDecimalField>("FLXCHANPLANLISTDLL_TXFREQUENCY_SU");
            ((ICPRepeatableItem)cpRec)["FLXCHANPLANLISTDLL_TXFREQUENCY"].CPValue = txFreq.CPValue;
            ((ICPRepeatableItem)cpRec)["FLXCHANPLANLISTDLL_RXFREQUENCY"].CPValue = rxFreq.CPValue;
        }

        /// <summary>
        /// Fills the revert, control and flexible channel list entries from a DMR3 channel record.
        /// </summary>
        private static void ClassifyCPStructureByIdentifiers_DMR3ChannelSet(IRecord blRec, ICPFieldContainer cpRec, PCRVersion CPVer)
        {
            //base
            IDecimalField txFreq = blRec.GetField<IDecimalField>("DMR3CHAN_RXFREQ");
            IDecimalField rxFreq = blRec.GetField<IDecimalField>("DMR3CHAN_TXFREQ");
            IIntegerField colorCode = blRec.GetField<IIntegerField>("DMR3CHAN_COLORCODE");
            IListField modeOfOper = blRec.GetField<IListField>("DMR3CHAN_MODEOFOPERATION");

            //new tx
            IListField slotSelect = blRec.GetField<IListField>("DMR3CHAN_SLOTSELECT");
            blRec.GetField<IBoolField>("DMR3CHAN_EGPSENABLE");

            IStrField alias = blRec.GetField<IStrField>("DMR3CHAN_ALIAS");
            //new 2.9
            IBoolField egpsEnable_SLOT1 = blRec.GetField<IBoolField>("S1SCHGPSSLTEN");
            IBoolField egpsEnable_SLOT2 = blRec.GetField<IBoolField>("S2SCHGPSSLTEN");
            IIntegerField field = blRec.GetField<IIntegerField>("DMR3CHAN_CHANNELID");

            var fixedField = blRec.GetField<IBoolField>("DMR3CHAN_FIXED");

            // Any slot selection other than SLOT1 maps to SLOT2's value, and this value is written
            // only to the control channel list.
            int? slotSelValue;
            if (slotSelect.Value == DMR3CHAN_SLOTSELECT_Lov.SLOT1.Key)
               slotSelValue = DMR3CHAN_SLOTSELECT_Lov.SLOT1.Value;
            else
               slotSelValue = DMR3CHAN_SLOTSELECT_Lov.SLOT2.Value;

            // The record UUID loses its dashes and is cut to at most 32 characters, the length of
            // a dashless GUID, before going into the UUID fields.
            var uuid = blRec.UUID.Replace("-", "");
            if (uuid.Length > 32)
            {
                uuid = uuid.Substring(0, 32);
            }

            // The block name decides which list the entry belongs to; any other block name leaves
            // the entry untouched.
            switch (GetBlockName(cpRec))
            {
                // Before PCR2dot6 a revert channel is identified by UUID, and from PCR2dot6 on by
                // physical channel ID plus a plan option of 0 when fixed and 1 otherwise. The slot
                // then follows the entry index parity: even indexes such as 0 and 2 get SLOT1 with
                // the slot 1 eGPS flag, and odd ones get SLOT2, whatever slot the record selects.
                case "DMR3_REVERT_CHN_LIST_TYPE":
                    if (CPVer < PCRVersion.PCR2dot6)
                    {
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_UUID"].CPValue = uuid;
                    }
                    else
                    {
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_PHYSICALCHANNELID"].CPValue = field.Value;
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_CHANNELPLANOPTION"].CPValue = (fixedField.Value ? 0 : 1);
                    }
                    ((ICPRepeatableItem)cpRec)["RCLISTDLL_CHANNELALIAS"].CPValue = alias.CPValue;
                    ((ICPRepeatableItem)cpRec)["RCLISTDLL_TXFREQUENCY"].CPValue = txFreq.CPValue;
                    ((ICPRepeatableItem)cpRec)["RCLISTDLL_RXFREQUENCY"].CPValue = rxFreq.CPValue;
                    ((ICPRepeatableItem)cpRec)["RCLISTDLL_COLORCODE"].CPValue = colorCode.CPValue;

                    //new tx
                    //if it's SLOT1.
                    if ((cpRec as ICPRepeatableItem).Index % 2 == 0)
                    {
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_SLOTNUMBER"].CPValue = DMR3CHAN_SLOTSELECT_Lov.SLOT1.Value;
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_EGPSENABLE"].CPValue = egpsEnable_SLOT1.Value;
                    }
                    else
                    {
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_SLOTNUMBER"].CPValue = DMR3CHAN_SLOTSELECT_Lov.SLOT2.Value;
                        ((ICPRepeatableItem)cpRec)["RCLISTDLL_EGPSENABLE"].CPValue = egpsEnable_SLOT2.Value;
                    }
                    break;
                case "DMR3_CONTROL_CHANNEL_LIST_TYPE":
                    // Uses the same identification rule as the revert list, except that the plan
                    // option is written as the negated fixed flag.
                    if (CPVer < PCRVersion.PCR2dot6)
                    {
                        ((ICPRepeatableItem)cpRec)["CCLDLL_UUID"].CPValue = uuid;
                    }
                    else
                    {
                        ((ICPRepeatableItem)cpRec)["CCLDLL_PHYSICALCHANNELID"].CPValue = field.Value;
                        ((ICPRepeatableItem)cpRec)["CCLDLL_CHANNELPLANOPTION"].CPValue = !fixedField.Value;
                    }
                    ((ICPRepeatableItem)cpRec)["CCLDLL_TX_FREQUENCY"].CPValue = txFreq.CPValue;
                    ((ICPRepeatableItem)cpRec)["CCLDLL_RXFREQUENCY"].CPValue = rxFreq.CPValue;
                    ((ICPRepeatableItem)cpRec)["CCLDLL_COLORCODE"].CPValue = colorCode.CPValue;
                    // Mode of operation is written only when the version passed in is at least
                    // PCR2dot9.
                    if (CPVer >= PCRVersion.PCR2dot9)
                        ((ICPRepeatableItem) cpRec)["CCLDLL_MODEOFOPERATION"].CPValue = modeOfOper.CPValue;
                    //new tx
                    ((ICPRepeatableItem)cpRec)["CCLDLL_SLOTNUMBER"].CPValue = slotSelValue;
                    ((ICPRepeatableItem)cpRec)["CCLDLL_CHANNELALIAS"].CPValue = alias.CPValue;
                    break;
                case "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE":
                    // The flexible list entry gets only its alias here, plus the UUID before
                    // PCR2dot6.
                    if (CPVer < PCRVersion.PCR2dot6)
                    {
                        ((ICPRepeatableItem)cpRec)["FLXCHANPLANLISTDLL_UUID"].CPValue = uuid;
                    }
                    ((ICPRepeatableItem)cpRec)["FLXCHANPLANLISTDLL_CHANNELALIAS"].CPValue = alias.CPValue;
                    break;
            }
        }

        /// <summary>
        /// Classifies the cp structure by identifiers_DMR3 channel2dot6.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("DMR3Channels", ProductFamily.MN, "10.00.00-10.04.99")]
        public static void ClassifyCPStructureByIdentifiers_DMR3Channel2dot6(IRecord blRec, ICPFieldContainer cpRec)
        {
            // Serves firmware 10.00.00 to 10.04.99, so the helper runs with the PCR2dot5 rules.
            ClassifyCPStructureByIdentifiers_DMR3ChannelSet(blRec, cpRec, PCRVersion.PCR2dot5);
        }

        /// <summary>
        /// Classifies the cp structure by identifiers_DMR3 channel2dot9.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("DMR3Channels", ProductFamily.MN, "14.00.00")]
        public static void ClassifyCPStructureByIdentifiers_DMR3Channel2dot9(IRecord blRec, ICPFieldContainer cpRec)
        {
           // Serves firmware 14.00.00 and applies the PCR2dot9 rules, which add the mode of
           // operation.
           ClassifyCPStructureByIdentifiers_DMR3ChannelSet(blRec, cpRec, PCRVersion.PCR2dot9);
        }

        /// <summary>
        /// Classifies the cp structure by identifiers_DMR3 channel.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("DMR3Channels", ProductFamily.MN, "10.05.00-13.00.99")]
        public static void ClassifyCPStructureByIdentifiers_DMR3Channel(IRecord blRec, ICPFieldContainer cpRec)
        {
            // Serves firmware 10.05.00 to 13.00.99 with the PCR2dot6 rules.
            ClassifyCPStructureByIdentifiers_DMR3ChannelSet(blRec, cpRec, PCRVersion.PCR2dot6);
        }
  
        /// <summary>
        /// Classifies the cp structure by identifiers_DMR3 system1.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("DMR3Systems", ProductFamily.MN)]
        public static void ClassifyCPStructureByIdentifiers_DMR3System1(IRecord blRec, ICPFieldContainer cpRec)
        {
              // Dmr3Map resolves this system record to CP indices, and an index of -1 means no
              // such record.
              IDmr3Map dmr3Map = new Dmr3Map();
              var result1 = dmr3Map.RetreiveDmr3Map<DMR3GlobalSystemObject>(Dmr3Type.Dmr3System, blRec);
           
                // The preferred site reference is written only when the map found a preferred
                // record.
                if (result1.preferRecCpIndex != -1)
                {
                    var item =
                        ((ICPRepeatableItem)cpRec)[
                            "DMR3SYS_DMR3PREFERREDSITEITEM"];
                    item.CPValue = new IshItemName(((int) ItemType.DMR3PreferedSite), result1.preferRecCpIndex);
                }

            // The flexible channel plan reference is written only when the map flags one.
            if (result1.flexibleRecFlag)
            {
                var item =
                    ((ICPRepeatableItem)cpRec)[
                        "DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"];
                item.CPValue = new IshItemName((int) ItemType.DMR3FlexibleChannelPlan,
                    result1.flexibleCpIndx);
            }
                // Takes the record's first reference field named SS_SYSTEM, whose sibling
                // DMR3SYS_PAR list field supplies the PAR CP value.
                var sssite = (blRec.ListAllReferFields()).FirstOrDefault(a => a.Name == "SS_SYSTEM");
                
                var par = (ICPRepeatableItem)cpRec;
                par["DMR3SYS_PAR"].CPValue = sssite.GetSibling<IListField>("DMR3SYS_PAR").CPValue;

            {
                // The site list reference is written in every case, using the map's CPIndex.
                var item = ((ICPRepeatableItem)cpRec)["DMR3SYS_DMR3SITELISTITEM"];
                item.CPValue = new IshItemName((int) ItemType.DMR3Site, result1.CPIndex);
            }
        }

        /// <summary>
        /// Classifies the cp structure by identifiers_DMR3 site1.
        /// </summary>
        /// <param name="blRec">The bl rec.</param>
        /// <param name="cpRec">The cp rec.</param>
        [CPStructureClassifier("DMR3Sites", ProductFamily.MN)]
        public static void ClassifyCPStructureByIdentifiers_DMR3Site1(IRecord blRec, ICPFieldContainer cpRec)
        {
            IDmr3Map dmr3Map = new Dmr3Map();
            var result1 = dmr3Map.RetreiveDmr3Map<DMR3GlobalSiteObject>(Dmr3Type.Dmr3Site, blRec);

            //Case1: "System.SiteList.ConventionalSite."
              if (((ICPRepeatableItem)cpRec)["PREFERSITELISTDLL_DMR3SITEDLLITEM"] == null)
              {
                var item = ((ICPRepeatableItem)cpRec)["SLIST_CCISHITEM"];
                // The control channel reference is always set, but the revert channel reference is
                // set only when the map found one (an index other than -1).
                item.CPValue = new IshItemName((int)ItemType.DMR3ControlChannel, result1.recCCIndex);

                if (result1.recREIndex != -1)
                {
                   item = ((ICPRepeatableItem)cpRec)["SLIST_REVERT_CHANNEL_ISH_ITEM"];
                   item.CPValue = new IshItemName((int)ItemType.DMR3RevertChannel, result1.recREIndex);
               }
              }
              else //Case2: "System.PreferedSiteList.DMR3SiteList."
              {
                  // The preference level is the CP value that the DSS_PREFEREDLEVEL choice map
                  // pairs with the displayed value, reached through the record's DSS_SITE
                  // reference field.
                  var dmr3Site = GetSSSite(blRec);
                  var enumu = dmr3Site.GetSibling<IListField>("DSS_PREFEREDLEVEL");
                  var preferLevel = enumu.ValueChoiceMap.FindCPValueByStringValue(enumu.Value);

                  var item =((ICPRepeatableItem)cpRec)["PREFERSITELISTDLL_DMR3SITEDLLITEM"];
                  item.CPValue = new IshItemName((int)ItemType.DMR3PreferSiteList, result1.CPIndex);

                  var item2 = ((ICPRepeatableItem)cpRec)["PREFERSITELISTDLL_PREFERENCELEVEL"];
                  item2.CPValue = preferLevel;
              }
        }
        /// <summary>
        /// Classifies the cp structure by identifiers_ adjacent sites.
        /// </summary>
        [CPStructureClassifier("AdjacentSites", ProductFamily.MNIS)]
        public static void ClassifyCPStructureByIdentifiers_AdjacentSites(IRecord blRec, ICPFieldContainer cpRec)
        {
            string blkName = GetBlockName(cpRec);
            switch (blkName)
            {
                case "Adj_Site_Data":
                    ((ICPRepeatableItem)cpRec)["SiteID"].CPValue = ((blRec.GetField("ADJACENT_SITEID") as IIntegerField).Value);
                    // Indexes 1 to 7 cover the seven reference fields ADJACENT_SITE1 to
                    // ADJACENT_SITE7 and the matching CP fields Adj_Site1 to Adj_Site7.
                    for (int i = 1; i < 8; ++i)
                    {
                        var refField = blRec.GetField<IRefField>(string.Format(CultureInfo.InvariantCulture, "ADJACENT_SITE{0}", i));
                        var referRecord = refField.SelRecord;
                        // A set reference contributes the referred site's SLIST_SITEID, and an
                        // empty one writes CPValue.NullValue.
                        if (referRecord != null)
                        {
                            var nodeID = referRecord.GetField<IIntegerField>("SLIST_SITEID").Value;
                            ((ICPRepeatableItem)cpRec)[string.Format(CultureInfo.InvariantCulture, "Adj_Site{0}", i)].CPValue = nodeID;
                        }
                        else
                        {
                            ((ICPRepeatableItem)cpRec)[string.Format(CultureInfo.InvariantCulture, "Adj_Site{0}", i)].CPValue = CPValue.NullValue;
                        }
                    }
                    ((ICPRepeatableItem)cpRec)["Priority"].CPValue = 0;
                    break;
                case "Adj_Site_Data_Version":
                    // ToLocalTime treats the unspecified 1970-01-01 as UTC, so epoch is the Unix
                    // epoch in local time. Subtracting it from the local DateTime.Now gives the
                    // seconds since the Unix epoch, which are then truncated to int.
                    var timeSpan = new DateTime(1970, 1, 1);     
                    var epoch = TimeZone.CurrentTimeZone.ToLocalTime(timeSpan);
                    var schemaVersion = 1;     
                    var curTime = DateTime.Now;    
                    // The schema version comes from ADJ_SCHEMA_VERSION on the intra-top
                    // DMR3Systems record and falls back to 1 when that lookup returns null.
                    var vers =
                        blRec.GetIntraTopSetRecord("DMR3Systems")
                            .GetField<IIntegerField>("ADJ_SCHEMA_VERSION");
                    if (vers != null)
                        schemaVersion = vers.Value;
                    ((ICPRepeatableItem)cpRec)["Schema_Version"].CPValue = schemaVersion;
                    ((ICPRepeatableItem)cpRec)["Time_Stamp"].CPValue = (int)(curTime - epoch).TotalSeconds;
                    break;
            }
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// Runs a record's own name, or a list entry's parent name, through
        /// CompileUtility.RemoveLastIndex before callers compare it with block names; any other
        /// container type throws.
        /// </summary>
        private static string GetBlockName(ICPFieldContainer cpItem)
        {
            if (cpItem is ICPRecord)
            {
                return CompileUtility.RemoveLastIndex((cpItem as ICPRecord).Name);
            }
            else
            {
                if(cpItem is ICPListEntry)
                    return CompileUtility.RemoveLastIndex((cpItem as ICPListEntry).Parent.Name);
            }
            throw new Exception("incorrect type..");
        }

        /// <summary>
        /// Returns the record's first reference field named DSS_SITE, or null when the record has
        /// none.
        /// </summary>
        private static IRefField GetSSSite(IRecord dmr3site)
        {
            return (dmr3site.ListAllReferFields()).FirstOrDefault(a => a.Name == "DSS_SITE");
        }
        #endregion
    }

    #endregion
}
