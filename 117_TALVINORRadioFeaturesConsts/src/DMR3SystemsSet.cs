/*
 * Collects the configuration keys of one DMR3 system record, from timers and thresholds to
 * controller addresses and schema versions. Most values carry the DMR3SYS_ prefix. Others use
 * prefixes such as CALL_MONITOR_, ERS_, SA_ and TC_, or no prefix at all, so a constant's name
 * does not reliably show its stored key. Like every const string, these are compiled into callers,
 * and a changed value reaches them only after they are rebuilt.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 system field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3SystemsSet
    {
        /// <summary>
        /// The system name key ends in _SYSTEM_ALIAS rather than matching the constant name.
        /// </summary>
        public const string SystemName = @"DMR3SYS_SYSTEM_ALIAS";

        /// <summary>
        /// This key and DMR3SYS_DATAREVERTENHANCEDCHANNELACCESS below use the key itself as the
        /// constant name, unlike SystemName.
        /// </summary>
        public const string DMR3SYS_DATAREVERTADMITCRITERIA = @"DMR3SYS_DATAREVERTADMITCRITERIA";

        public const string DMR3SYS_PHONECALLSYSTEMTYPE = @"DMR3SYS_PHONECALLSYSTEMTYPE";

        public const string NetworkModel = @"DMR3SYS_NETWORKMODEL";
        public const string FNEType = @"DMR3SYS_FNETYPE";
        /// <summary>
        /// Same string as DMR3SiteSelectionItemsSet.DMR3SYS_PAR, so both constants reach one field.
        /// </summary>
        public const string PartitionCategory = @"DMR3SYS_PAR";
        public const string DMR3SYS_DATAREVERTENHANCEDCHANNELACCESS = @"DMR3SYS_DATAREVERTENHANCEDCHANNELACCESS";

        public const string DMR3GPSOnRevertChannelOnly = @"DMR3SYS_DMR3GPSONREVERTCHANNELONLY";

        public const string DMR3SYS_RADIO_STUN_STATE = "DMR3SYS_RADIO_STUN_STATE";

        public const string DMRLocationArea = @"DMR3SYS_DMRLA";

        public const string NetworkID = @"DMR3SYS_NETWORKID";

        /// <summary>
        /// Treconnect and Tnosig reuse, in their values, the letters that follow DMR3SYS_.
        /// </summary>
        public const string Treconnect = @"DMR3SYS_TRECONNECT";

        public const string Tnosig = @"DMR3SYS_TNOSIG";

        public const string StunReviveAuthEnable = @"DMR3SYS_STUN_REVIVE_AUTH_ENABLE";

        public const string ShortDataEnable = @"DMR3SYS_SHORT_DATA_ENABLED";

        public const string EnhancedChannelAccessEnable = @"DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED";

        public const string RSSIThresholdLevel = @"DMR3SYS_RSACCEPTABLETH";

        /// <summary>
        /// MaximumTimeForSUToDeregister stores DMR3SYS_TDEREG, while Tdenreg below stores
        /// DMR3SYS_TDENREG, which is a different key.
        /// </summary>
        public const string MaximumTimeForSUToDeregister = @"DMR3SYS_TDEREG";

        public const string FlywheelDurationForPayloadChannel = @"DMR3SYS_TFWPAYLOAD";

        public const string TransmissionTimeOutTimer = @"DMR3SYS_TIMEOUTTIMER";

        public const string SiteList = @"DMR3SYS_DMR3SITELISTITEM";

        public const string Tdenreg = @"DMR3SYS_TDENREG";

        public const string FlexibleChannelPlanList = @"DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM";

        public const string AnnouncedCCList = @"DMR3SYS_DMR3_ANNOUNCED_CC_ISH_ITEM";

        public const string ComprehensiveHuntingEnabled = @"DMR3SYS_COMPREHENSIVEHUNTINGENABLED";

        public const string ComprehensiveHuntingTimer = @"DMR3SYS_COMPREHENSIVEHUNTINGTIMER";

        public const string DMR3PrefferdSiteList = @"DMR3SYS_DMR3PREFERREDSITEITEM";

        public const string TNPTimer = @"DMR3SYS_TNP_TIMER";

        public const string TPTimer = @"DMR3SYS_TP_TIMER";

        public const string Nsyserr = @"DMR3SYS_NSYSERR";

        public const string LastSiteID = @"DMR3SYS_LASTSITEID";

        public const string NumUnmatchedSLC = @"DMR3SYS_NUM_UNMATCHED_SLC";

        public const string TlongVC = @"DMR3SYS_TLONGVC";

        /// <summary>
        /// RSGoodTH, RSVeryGoodTH and RSExcellentTH form a trio of keys that differ only in the
        /// level word.
        /// </summary>
        public const string RSGoodTH = @"DMR3SYS_RSGOODTH";

        public const string RSVeryGoodTH = @"DMR3SYS_RSVERYGOODTH";

        public const string RSExcellentTH = @"DMR3SYS_RSEXCELLENTTH";

        public const string FlywheelDurationForControlChannel = @"DMR3SYS_TFWCONTROLCHANNEL";

        public const string TalkGroupSubscription = @"DMR3SYS_TGSUBSCRIPTION";

        public const string RoamRSSIDiff = @"DMR3SYS_ROAM_RSSI_DIFF";

        public const string ThenumberofreceivedC_BCAST = @"DMR3SYS_NBCASTASI";

        /// <summary>
        /// LastRegisteredSiteID is a separate key from LastSiteID above.
        /// </summary>
        public const string LastRegisteredSiteID = @"DMR3SYS_LASTREGISTEREDSITEID";

        public const string RegistrationRetryDelay = @"DMR3SYS_REGISTRATION_RETRY_DELAY";

        public const string InterRepMessageDelay = @"DMR3SYS_INTER_REPEATERMESSAGINGDELAY";

        public const string TbeaconInterval = @"DMR3SYS_TBEACON_INTERVAL";

        public const string RsignalTh = @"DMR3SYS_RSIGNAL_TH";

        public const string AuthKeyAlias = @"DMR3SYS_AUTHENTICATIONKEYALIAS";

        public const string VoteBlockPeriod = @"DMR3SYS_VOTE_BLOCK";

        /// <summary>
        /// The value has no DMR3SYS_ prefix, unlike most keys in this class.
        /// </summary>
        public const string MasterKey = @"MASTERKEY";

        /// <summary>
        /// The three DMR3SYS_CALLMONAPPnIP constants store CALL_MONITOR_APPLICATIONn_IP keys. Each
        /// n from 1 to 3 pairs with a CALL_MONITOR_APPLICATIONn_UDPPORT constant below.
        /// </summary>
        public const string DMR3SYS_CALLMONAPP1IP = @"CALL_MONITOR_APPLICATION1_IP";

        public const string DMR3SYS_CALLMONAPP2IP = @"CALL_MONITOR_APPLICATION2_IP";

        public const string DMR3SYS_CALLMONAPP3IP = @"CALL_MONITOR_APPLICATION3_IP";

        public const string CALL_MONITOR_APPLICATION1_UDPPORT = @"CALL_MONITOR_APPLICATION1_UDPPORT";

        public const string CALL_MONITOR_APPLICATION2_UDPPORT = @"CALL_MONITOR_APPLICATION2_UDPPORT";

        public const string CALL_MONITOR_APPLICATION3_UDPPORT = @"CALL_MONITOR_APPLICATION3_UDPPORT";

        /// <summary>
        /// The controller IP and UDP port keys that follow are both DMR3SYS_-prefixed, unlike the
        /// call monitor pairs above.
        /// </summary>
        public const string DMR3SYS_CONTROLLER_IP = @"DMR3SYS_CONTROLLER_IP";

        public const string DMR3SYS_CONTROLLER_UDPPORT = @"DMR3SYS_CONTROLLER_UDPPORT";

        public const string DMR3SYS_SCHEDULED_GPS_ENABLED = @"DMR3SYS_SCHEDULED_GPS_ENABLED";

        public const string DMR3SYS_ENHANCEDCALLHANDOVER = @"DMR3SYS_ENHANCEDCALLHANDOVER";

        /// <summary>
        /// DMR3SYS_TIMESTAMP is distinct from the SA_ and TC_ time stamp keys further down.
        /// </summary>
        public const string DMR3SYS_TIMESTAMP = @"DMR3SYS_TIMESTAMP";

        public const string DMR3SYS_UUID = @"DMR3SYS_UUID";

        public const string DMR3SYS_CONTROLLERRDEVICEID = @"DMR3SYS_CONTROLLERRDEVICEID";

        public const string InactivityCheckingTimer = @"DMR3SYS_INACTIVITYCHECKTIMER";

        /// <summary>
        /// These three hang-time keys use the ERS_ prefix; the _s suffix appears only in the
        /// constant names, not in the stored keys.
        /// </summary>
        public const string PrivateCallHangTime_s = @"ERS_EMERALDINDIVIDUALVOICECALLHANG";

        public const string GroupCallHangTime_s = @"ERS_EMERALDGROUPVOICECALLHANG";

        public const string EmergencyCallHangTime_s = @"ERS_EMERALDEMERGENCYVOICECALLHANG";

        /// <summary>
        /// The SA_ keys, and TC_TIME_STAMP below, sit outside the DMR3SYS_ set.
        /// </summary>
        public const string SA_TIME_STAMP = @"SA_TIME_STAMP";

        public const string SA_NUMBER_OF_SITES = @"SA_NUMBER_OF_SITES";

        public const string RedundancyGroupID = @"DMR3SYS_CONTROLLERREDUNDANCYGROUPID";

        /// <summary>
        /// DMR3SYS_BASE_UDP_PORT and DMR3SYS_BASE_IP_ADDRESS are system-level keys, distinct from
        /// SLIST_BASEUDPPORT and SLIST_BASEIP in DMR3SitesSet.
        /// </summary>
        public const string DMR3SYS_BASE_UDP_PORT = @"DMR3SYS_BASE_UDP_PORT";

        public const string TC_TIME_STAMP = @"TC_TIME_STAMP";

        /// <summary>
        /// The voice and preemption attempt keys are paired by name but stored under different
        /// prefixes, DMR3SYS_ and ERS_.
        /// </summary>
        public const string MaxVoiceInterruptAttemps = @"DMR3SYS_INFRASTRUCTUREMAXIMUMVOICEINTERRUPTATTEMPTS";

        public const string MaxPreemptionInterruptAttemps = @"ERS_MAXPREEMPTIONINTERRUPTATTEMPTS";

        public const string DMR3SYS_BASE_IP_ADDRESS = @"DMR3SYS_BASE_IP_ADDRESS";

        public const string DMR3SYS_SCHEDULEDGPSWINDOWSIZE = @"DMR3SYS_SCHEDULEDGPSWINDOWSIZE";

        /// <summary>
        /// Three ERS_SIMULCAST keys, each constant named after its value.
        /// </summary>
        public const string ERS_SIMULCASTMESSAGEDELAY = @"ERS_SIMULCASTMESSAGEDELAY";

        public const string ERS_SIMULCASTCHANNELOPTION = @"ERS_SIMULCASTCHANNELOPTION";

        public const string ERS_SIMULCASTSITEID = @"ERS_SIMULCASTSITEID";

        //DMR3 Status Message
        public const string LastDMR3StatusAcknowledgedNumber = @"DMR3SYS_LASTDMR3STATUSACKNOWLEDGEDNUMBER";

        /// <summary>
        /// Together with LastDMR3StatusAcknowledgedNumber above, these are the keys grouped under
        /// status messages.
        /// </summary>
        public const string DMR3StatusMessageList = @"DMR3SYS_DMR3STATUSMESSAGELISTITEM";

        public const string DMR3SYS_BACKWARDCOMPATIBILITY = @"DMR3SYS_BACKWARDCOMPATIBILITY";

        /// <summary>
        /// Four schema version keys follow: a TC_ key, a bare key and two ADJ_ forms. None carries
        /// DMR3SYS_.
        /// </summary>
        public const string TC_SCHEMA_VERSION = @"TC_SCHEMA_VERSION";

        public const string SCHEMA_VERSION = @"SCHEMA_VERSION";

        public const string ADJ_SCHEMA_VERSION = @"ADJ_SCHEMA_VERSION";

        public const string ADJ_TC_SCHEMA_VERSION = @"ADJ_TC_SCHEMA_VERSION";

        public const string DMR3SYS_SITE_RESTRICTION_ENABLE = @"DMR3SYS_SITE_RESTRICTION_ENABLE";

        public const string DMR3SYS_USBDLOCATIONPOLLING = @"DMR3SYS_USBDLOCATIONPOLLING";

        public const string DMR3SYS_FASTSTART = @"DMR3SYS_FASTSTART";

        /// <summary>
        /// The value ends in CONVERGEDSYSTEMIT while the name reads ConvergedSystemItem; lookups
        /// use the value.
        /// </summary>
        public const string Dmr3ConvergedSystemItem = @"DMR3SYS_CONVERGEDSYSTEMIT";
        /// <summary>
        /// The last two keys carry their own prefix rather than DMR3SYS_.
        /// </summary>
        public const string GARLEVIKServiceToolkitSystemAccessKey = @"GARLEVIK_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY";
        public const string GARLEVIKServiceToolkitEnableRemoteInventoryAccess = @"GARLEVIK_SERVICE_TOOLKIT_ENABLE_REMOTE_INVENTORY_ACCESS";
    }
}
