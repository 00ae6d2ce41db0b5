/*
 * Decides, for each channel-type string, the boolean that a large set of ConventionalPersonality
 * node keys get under the "WeakTypeTieredOut" tag. Each public method is attached to its keys
 * through HostNode attributes. It ignores the node it receives and returns the result of one
 * ChannelTypeComparisonExtension check, negated in every method except one. Some checks are named
 * predicates such as IsDigitalChannel or Is5ToneChannel. The rest call IsApplicable with a
 * ChannelTypes mask, built inline or by one of the private helpers at the end. No state is shared,
 * so methods can be called in any order, and a key attached to two methods is told apart only by
 * ProductCPVersion attributes or gives the same answer from both.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    /// <summary>
    /// A static holder of constraint methods. The class attribute marks it as
    /// ConventionalPersonality at node level, and the per-method HostNode attributes name the
    /// individual keys.
    /// </summary>
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Node)]
    public static class WeakTypeStaticTieredOut
    {
        /// <summary>
        /// Thirteen keys, from the six call-button key-up telegram entries to CP_CTOTRESETDURATION,
        /// share one rule: the result is false only for channel types that Is5ToneChannel accepts.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON1KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON2KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON3KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON4KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON5KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_CALLBUTTON6KEYUPTEL")]
        [HostNode("WeakTypeTieredOut", "CP_DISCONTEL")]
        [HostNode("WeakTypeTieredOut", "CP_ENCODEHOLDTIME")]
        [HostNode("WeakTypeTieredOut", "CP_AUTORESETMODE")]
        [HostNode("WeakTypeTieredOut", "CP_TXADMITCRIANOTAPPLYINAUTORESET")]
        [HostNode("WeakTypeTieredOut", "CP_PLOVERRIDE")]
        [HostNode("WeakTypeTieredOut", "CP_SIGNALINGEMPHASIS")]
        [HostNode("WeakTypeTieredOut", "CP_CTOTRESETDURATION")]
        public static bool Call2_Visible(INode self, string channelType)
        {
            // The node argument is never read here or in any sibling method, so the answer depends
            // on the channel-type string alone.
            return !ChannelTypeComparisonExtension.Is5ToneChannel(channelType);
        }

        /// <summary>
        /// The per-slot S1/S2 keys share Slot1WindowsSize_Visible's helper, so both methods return
        /// the same value for any channel type.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_S1SCF")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCF")]
        [HostNode("WeakTypeTieredOut", "CP_S1SCHGPSSLTEN")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCHGPSSLTEN")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCHGPSPRWDRSV")]
        [HostNode("WeakTypeTieredOut", "CP_S1SCHGPSPRWDRSV")]
        public static bool Slot1_Visible(INode self, string channelType)
        {
            // The helper's mask has four flags: DigitalConv, Capmax, CpcData and LcpData. If
            // IsApplicable accepts the type against that mask, the method returns false.
            return !ChannelType_DGTLCONV6PT25DMR3TRUNKINGCAPPLUSDATACONVLINKEDCAPPLUSDATACONV(channelType);
        }

        /// <summary>
        /// The squelch level and wireline mute GPIO index keys use a two-flag mask, separate from
        /// the three-flag mask used by the CP_SQUELCHPLUS rule below.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SQUELCHLEVELSETTING")]
        [HostNode("WeakTypeTieredOut", "CP_WIRELINEMUTEGPIOINDEX")]
        public static bool SquelchLevel_Visible(INode self, string channelType)
        {
            // Flags are combined with bitwise OR into one ChannelTypes value, so AnalogConv and
            // Dmm are passed to a single IsApplicable call rather than tested one by one.
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Dmm;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }


        /// <summary>
        /// CP_PHONESYSIT gets its own three-flag mask, which differs from both the NAI phone and
        /// the phone gateway masks further down.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PHONESYSIT")]
        public static bool PhoneSystem_Visible(INode self, string channelType)
        {
            // CpcVoice appears here without LcpVoice, while
            // NetworkApplicationInterfacePhone_Visible adds LcpVoice to this same set.
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.CpcVoice;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Uses the AnalogConv | Select5 | Dmm helper, the same rule as DPLCode_Octal_Visible,
        /// DPLTurn_OffCode_ChannelType_Visible and AudioEnhancement_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SQUELCHPLUS")]
        public static bool Squelch_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DMM(channelType);
        }

        /// <summary>
        /// The single key CP_SCHGPSWDSZ depends on IsDigitalChannel. The per-slot variants use a
        /// mask instead.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SCHGPSWDSZ")]
        public static bool WindowsSize_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// The slot-1 and slot-2 window size keys follow the four-flag
        /// DigitalConv/Capmax/CpcData/LcpData rule, not the IsDigitalChannel rule of the unslotted
        /// key above.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_S1SCHGPSWDSZ")]
        [HostNode("WeakTypeTieredOut", "CP_S2SCHGPSWDSZ")]
        public static bool Slot1WindowsSize_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25DMR3TRUNKINGCAPPLUSDATACONVLINKEDCAPPLUSDATACONV(channelType);
        }

        /// <summary>
        /// Same IsDigitalChannel-based rule as WindowsSize_Visible and the other digital-only
        /// methods. Only the attached keys differ.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TRTEN")]
        [HostNode("WeakTypeTieredOut", "CP_SYSTEMCONTROLLERMODE")]
        public static bool EnhancedChannelAccess_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }
        /// <summary>
        /// The only method built on IsLcpDataChannel. AutoRoam_Visible uses the broader-named
        /// IsLcpChannel.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LCPRPTDRWACEN")]
        public static bool WideArea_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsLcpDataChannel(channelType);
        }

        /// <summary>
        /// Mask of two flags, DigitalConv and CpcData. The same helper serves
        /// Repeater_TimeSlot_ChannelType_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SCHGPSEN")]
        public static bool EnhancedGPS_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSDATACONV(channelType);
        }

        /// <summary>
        /// Two LCP keys are hidden from the same IsLcpChannel check. Any change to that predicate
        /// affects both.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LCPALATRM")]
        [HostNode("WeakTypeTieredOut", "CP_LCPSTLSTIT")]
        public static bool AutoRoam_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsLcpChannel(channelType);
        }

        /// <summary>
        /// Three keys use the DigitalConv | CapPlus | LinkedCapPlus helper. Capmax is left out,
        /// unlike CSBKData_Visible below.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RASDATAITEM")]
        [HostNode("WeakTypeTieredOut", "CP_ARSPLUS")]
        [HostNode("WeakTypeTieredOut", "CP_CONVERGEDSYSTEMIT")]
        public static bool RASAlias_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV(channelType);
        }
        /// <summary>
        /// Same as RASAlias_Visible's rule with Capmax added, giving a four-flag mask.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CSBKDATAENABLE")]
        public static bool CSBKData_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }

        /// <summary>
        /// Uses the two-flag AnalogConv | Select5 helper, shared with ARTS_Visible and
        /// CP_SQCHCONT_ChannelType_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SELECT5CHAN")]
        public static bool IsSelect5Channel_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5(channelType);
        }

        /// <summary>
        /// Both keys follow the IsDigitalChannel check, like the other digital-only groups.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_625EDMPRFLD")]
        [HostNode("WeakTypeTieredOut", "CP_625EDMEN")]
        public static bool TimingLeaderPreference_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// The ARTS keys and the analog voice scrambling key share the AnalogConv | Select5 rule
        /// with IsSelect5Channel_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ARTSMODETYPE")]
        [HostNode("WeakTypeTieredOut", "CP_ARTSTXPRD")]
        [HostNode("WeakTypeTieredOut", "CP_ANALOGVOICESCRAMBLINGENABLE")]
        public static bool ARTS_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5(channelType);
        }

        /// <summary>
        /// The inline mask here has exactly the seven flags of the helper ending in WAVE, so this
        /// method and OptionBoard_ChannelType_Visible agree for every channel type.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CVFNLITEM")]
        public static bool VoiceAnnouncementFile_Visible(INode self, string channelType)
        {
            // Wave appears in only this mask and the WAVE helper's mask.
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax | ChannelTypes.Wave;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Nine keys for the DPL/TPL codes, inversion, squelch type and unmute type follow the
        /// AnalogConv | Select5 | Dmm helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TXTDPLCD")]
        [HostNode("WeakTypeTieredOut", "CP_RXDPLCD")]
        [HostNode("WeakTypeTieredOut", "CP_TXTTPLFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_RXTPLFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_RXDPLINV")]
        [HostNode("WeakTypeTieredOut", "CP_TXDPLINV")]
        [HostNode("WeakTypeTieredOut", "CP_XSQCHTY")]
        [HostNode("WeakTypeTieredOut", "CP_TXSQCHTY")]
        [HostNode("WeakTypeTieredOut", "CP_UNMUTETYPE")]
        public static bool DPLCode_Octal_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DMM(channelType);
        }

        /// <summary>
        /// The emergency alarm acknowledge key uses four flags. The indication keys below add
        /// Capmax to make five.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMACKEN")]
        public static bool EmergencyAlarmAck_Mat_Visible(INode self, string channelType)
        {
            // Example: a channel type accepted only under Capmax is not in this mask, so unless
            // IsApplicable accepts it through another flag the method returns true. The indication
            // method below returns false for it.
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The alarm and call indication keys share a five-flag mask identical to
        /// CP_EMERGENCY_CALL_DECODE_TONE_ENABLE_Visible's.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMALRMINDEN")]
        [HostNode("WeakTypeTieredOut", "CP_EMCALINDEN")]
        public static bool EmergencyAlarmIndication_Mat_Visible(INode self, string channelType)
        {
            // The mask adds Capmax to the acknowledge mask above. Otherwise the two rules are the
            // same.
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Uses the AnalogConv | DigitalConv helper, shared with the CP_TOTWRN group of seven keys.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMACKALERTEN")]
        public static bool CP_EMACKALERTEN_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVDGTLCONV6PT25(channelType);
        }

        /// <summary>
        /// Uses the five-flag helper: AnalogConv, Select5, DigitalConv, CapPlus, LinkedCapPlus.
        /// TOTRekeyDelay_sec_Visible, LOIS_Visible and RxOnly_ChannelType_Visible use the same
        /// rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TXINHXPLEN")]
        public static bool AdmitCriteria_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV((channelType));
        }

        /// <summary>
        /// Three-flag mask of AnalogConv, Select5 and DigitalConv. AutoScan_ChannelType_Visible
        /// builds the same mask.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_BUSYLEDEN")]
        public static bool CP_BUSYLEDEN_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Depends only on IsAnalogChannel, like SignalingSystem_Visible, MPT1327_Visible and the
        /// Astro group.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RXSIGSQL")]
        public static bool SignalingSquelch_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsAnalogChannel(channelType);
        }

        /// <summary>
        /// Same five-flag helper as AdmitCriteria_Visible, so the two keys always agree.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TOTREKEYDELAY")]
        public static bool TOTRekeyDelay_sec_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV((channelType));
        }
        /// <summary>
        /// The my-call criteria and voice call interrupt keys use the four-flag
        /// DigitalConv/CapPlus/LinkedCapPlus/Capmax helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MYCALLADCRTR")]
        [HostNode("WeakTypeTieredOut", "CP_VOICECALLINT")]
        public static bool InCallCriteria_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }

        /// <summary>
        /// Three-flag helper without Capmax, the same as RASAlias_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PRVTCLSTPOP")]
        public static bool PrivateCallConfirmed_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV((channelType));
        }

        /// <summary>
        /// CP_GPSRVRTPERSIT and its _Zone variant are attached to the same method, so they share
        /// one answer for a given channel type.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MLTSTPSNLTIND")]
        [HostNode("WeakTypeTieredOut", "CP_GPSRVRTPERSIT")]
        [HostNode("WeakTypeTieredOut", "CP_GPSRVRTPERSIT_Zone")]
        public static bool IPSiteConnect_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// Despite the similar name, this mask has only DigitalConv and LinkedCapPlus.
        /// MessagingDelay_Visible below uses a different four-flag set.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_INTRPTMSGDLY")]
        public static bool MessagingDelay_ms_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.LinkedCapPlus;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }
        /// <summary>
        /// The repeater variant of the messaging delay key uses DigitalConv, Capmax, LcpVoice and
        /// LcpData. None of them is LinkedCapPlus.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_INTRPTMSGDLY_RPTR")]
        public static bool MessagingDelay_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }
        /// <summary>
        /// Six-flag mask, identical to the one in IF_Filter_Type_CP_IFFilter_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MTSTFCCTP1RSSITHRSHD")]
        public static bool RSSIThreshold_dBm_Rep_Visible(INode self, string channelType)
        {
            // CapPlus and LinkedCapPlus are not in this mask, while both Cpc and both Lcp flags
            // are.
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.CpcVoice | ChannelTypes.CpcData | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }
        /// <summary>
        /// The subscriber-side RSSI threshold uses the six-flag helper of analog, Select5, digital,
        /// CapPlus, LinkedCapPlus and Capmax. It shares only DigitalConv and Capmax with the
        /// repeater mask above.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MTSTFCCTP1RSSITHRSHD_SUBS")]
        public static bool RSSIThreshold_dBm_subs_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }

        /// <summary>
        /// Eleven keys share Call2_Visible's Is5ToneChannel rule through a separate method, so
        /// changing one method does not change the other's keys.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_AUTORESETDEAUTHOR")]
        [HostNode("WeakTypeTieredOut", "CP_SQUELCHMODE")]
        [HostNode("WeakTypeTieredOut", "CP_PTTKEYUPTELITEM")]
        [HostNode("WeakTypeTieredOut", "CP_REPEATERACCESSANDRADIOIDTEL")]
        [HostNode("WeakTypeTieredOut", "CP_RADIOIDTEL")]
        [HostNode("WeakTypeTieredOut", "CP_PTTDEKEYTEL")]
        [HostNode("WeakTypeTieredOut", "CP_AUTHORISATION")]
        [HostNode("WeakTypeTieredOut", "CP_SIDETONE")]
        [HostNode("WeakTypeTieredOut", "CP_PTTKEYUPMODE")]
        [HostNode("WeakTypeTieredOut", "CP_CTOTTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_SEL5DECODEREN")]
        public static bool AutoResetDeauthorization_Visible(INode self, string channelType)
        {
            // The result is false exactly when Is5ToneChannel accepts the channel type.
            return !ChannelTypeComparisonExtension.Is5ToneChannel(channelType);

        }
        /// <summary>
        /// A long list of Astro-related keys is hidden from analog channel types only. The
        /// ProductCPVersion attribute below ties this method to ProductFamily.Astro.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ADVRFAGC")]
        [HostNode("WeakTypeTieredOut", "CP_TXINHQUKKOVRDEN")]
        [HostNode("WeakTypeTieredOut", "CP_ANALOGFAUEN")]
        [HostNode("WeakTypeTieredOut", "CP_TELEINTERSEL")]
        [HostNode("WeakTypeTieredOut", "CP_HOTKEYPAD")]
        [HostNode("WeakTypeTieredOut", "CP_HC")]
        [HostNode("WeakTypeTieredOut", "CP_DISHPF")]
        [HostNode("WeakTypeTieredOut", "CP_ANSYSITEM")]
        [HostNode("WeakTypeTieredOut", "CP_DIGSYSITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_DIGSYSITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_CPCOLITEM")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGLSTITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGLSTITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGTXTLSTITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGTXTLSTITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_SINGLETONESYSITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_SINGLETONESYSITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_ANHOTITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_ANHOTITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_DIGHOTLSTITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_DIGHOTLSTITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_SECKMFPLITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_SECKMFPLITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_XLDELAYFOLKID")]
        [HostNode("WeakTypeTieredOut", "CP_ECHOMTM")]
        [HostNode("WeakTypeTieredOut", "CP_TACRK")]
        [HostNode("WeakTypeTieredOut", "CP_OTARTX")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROOTAR")]
        [HostNode("WeakTypeTieredOut", "CP_KSTRPEN")]
        [HostNode("WeakTypeTieredOut", "CP_SECCLSTRP")]
        [HostNode("WeakTypeTieredOut", "CP_KID")]
        [HostNode("WeakTypeTieredOut", "CP_MDPDATASECCLRSTRP")]
        [HostNode("WeakTypeTieredOut", "CP_PRPCODEDTCT")]
        [HostNode("WeakTypeTieredOut", "CP_XLTX")]
        [HostNode("WeakTypeTieredOut", "CP_DESXLTXDEF")]
        [HostNode("WeakTypeTieredOut", "CP_IGNRXCLRPKTDATA")]
        [HostNode("WeakTypeTieredOut", "CP_PERSSEL")]
        [HostNode("WeakTypeTieredOut", "CP_RXUNMINHDELAYSEL")]
        [HostNode("WeakTypeTieredOut", "CP_OTACROTACSMSG")]
        [HostNode("WeakTypeTieredOut", "CP_SCANONLYCLRSIG")]
        [HostNode("WeakTypeTieredOut", "CP_SCANONLYSECSIG")]
        [HostNode("WeakTypeTieredOut", "CP_SCANSEL")]
        [HostNode("WeakTypeTieredOut", "CP_TPSUIEN")]
        [HostNode("WeakTypeTieredOut", "CP_TPSSIGEN")]
        [HostNode("WeakTypeTieredOut", "CP_FIREGRNDREG")]
        [HostNode("WeakTypeTieredOut", "CP_FIREGRNDACCEN")]
        [HostNode("WeakTypeTieredOut", "CP_FGTVT")]
        [HostNode("WeakTypeTieredOut", "CP_RAB2RACTY")]
        [HostNode("WeakTypeTieredOut", "CP_RAB1RACTY")]
        [HostNode("WeakTypeTieredOut", "CP_RACTY")]
        [HostNode("WeakTypeTieredOut", "CP_RAC")]
        [HostNode("WeakTypeTieredOut", "CP_RAB1MDCRACID")]
        [HostNode("WeakTypeTieredOut", "CP_RAB1SGLTRACID")]
        [HostNode("WeakTypeTieredOut", "CP_RAB2MDCRACID")]
        [HostNode("WeakTypeTieredOut", "CP_RAB2SGLTRACID")]
        [HostNode("WeakTypeTieredOut", "CP_PDTMFOPT")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROCADECEN")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROCAENCEN")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROBSCDECEN")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROBSCENCEN")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROASCENCEN")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROUNLMTEN")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGSELTY")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGEN")]
        [HostNode("WeakTypeTieredOut", "CP_DIGMODTY")]
        [HostNode("WeakTypeTieredOut", "CP_ASTRORXUNMRL")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROINCALUAEN")]
        [HostNode("WeakTypeTieredOut", "CP_EMERRVTTY")]
        [HostNode("WeakTypeTieredOut", "CP_EMERRVTZONE")]
        [HostNode("WeakTypeTieredOut", "CP_EMERRVTCHAN")]
        [HostNode("WeakTypeTieredOut", "CP_VKNUMSEL")]
        [HostNode("WeakTypeTieredOut", "CP_MDPDKNUMSEL")]
        [HostNode("WeakTypeTieredOut", "CP_CADEC")]
        [HostNode("WeakTypeTieredOut", "CP_CAENC")]
        [HostNode("WeakTypeTieredOut", "CP_BSCDEC")]
        [HostNode("WeakTypeTieredOut", "CP_BSCENC")]
        [HostNode("WeakTypeTieredOut", "CP_AUTOSCENC")]
        [HostNode("WeakTypeTieredOut", "CP_SELCUNMTY")]
        [HostNode("WeakTypeTieredOut", "CP_EMERPTTID")]
        [HostNode("WeakTypeTieredOut", "CP_PTTID")]
        [HostNode("WeakTypeTieredOut", "CP_MDCRTTBTNACTY")]
        [HostNode("WeakTypeTieredOut", "CP_RMDCDEM")]
        [HostNode("WeakTypeTieredOut", "CP_MDCUNLCALEN")]
        [HostNode("WeakTypeTieredOut", "CP_INCALUAEN")]
        [HostNode("WeakTypeTieredOut", "CP_OTLITEMTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_OTLITEMID")]
        [HostNode("WeakTypeTieredOut", "CP_AUTOACCDSEL")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_ASTROTGID")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_TATXDEV")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_ASTRONETWORKID")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_RXNETWORKID")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_DIRNETWORKID")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_USELPL")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_DIRTXSQCHTY")]
        [HostNode("WeakTypeTieredOut", "CP_RXTPLFREQINDEX")]
        [HostNode("WeakTypeTieredOut", "CP_TXTPLFREQINDEX")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_DIRTXTPLCDID")]
        [HostNode("WeakTypeTieredOut", "CP_RXDPLCDINDEX")]
        [HostNode("WeakTypeTieredOut", "CP_TXDPLCDINDEX")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_DIRTXDPLCDID")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_DIRTXDPLINV")]
        [HostNode("WeakTypeTieredOut", "CPCOLELL_ITICHANFREQ")]
        [ProductCPVersion(Product = ProductFamily.Astro)]
        public static bool QuickKeyOverride_Visible(INode self, string channelType)
        {
            // CP_ASTROTGSELTY is also attached to CP_COMPSTATE_ChannelType_Visible, which performs
            // the same negated IsAnalogChannel check, so both registrations give the same value.
            return !ChannelTypeComparisonExtension.IsAnalogChannel(channelType);

        }

        /// <summary>
        /// The repeater access ID key uses the IsAnalogChannel rule without any product attribute.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RPTACID")]

        public static bool RepeaterAccessID_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsAnalogChannel(channelType);
        }

        /// <summary>
        /// Uses the six-flag helper that includes Capmax, shared with MandownProfile_Visible and
        /// the telemetry GPO level keys.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LONEWORKEN")]
        public static bool LoneWorker_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING((channelType));
        }

        /// <summary>
        /// Same IsDigitalChannel rule as IPSiteConnect_Visible. The two methods cover different
        /// keys.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MLTSTSLTEN")]
        [HostNode("WeakTypeTieredOut", "CP_OBTRUNKMODE")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// Three-flag DigitalConv | CapPlus | LinkedCapPlus helper, also used by AESStatus_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_OPONTICH")]
        public static bool TXInterruptibleFrequencies_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV((channelType));
        }

        /// <summary>
        /// The enhanced privacy key and two data-related keys use the four-flag helper that
        /// includes Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ENHCPRVCYIT")]
        [HostNode("WeakTypeTieredOut", "CP_TXCOMPUDPIPHEADEN")]
        [HostNode("WeakTypeTieredOut", "CP_DEVMEDFORINDDATACALL")]
        public static bool PrivacyAlias_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }
        /// <summary>
        /// Same helper and therefore the same answer as LoneWorker_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MANDOWNPROFILEITEM")]
        public static bool MandownProfile_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING((channelType));
        }

        /// <summary>
        /// Five-flag helper without Capmax, unlike MandownProfile_Visible just above.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LOIS")]
        public static bool LOIS_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV((channelType));
        }

        /// <summary>
        /// AES status leaves out Capmax. The AES alias key below includes it, so the two can differ
        /// for a Capmax-only channel type.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_AESSTATUS")]
        public static bool AESStatus_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV((channelType));
        }

        /// <summary>
        /// Four-flag helper: DigitalConv, CapPlus, LinkedCapPlus, Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_AESPRVCYIT")]
        public static bool AESAlias_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING((channelType));
        }

        /// <summary>
        /// Squelch control, receive unmute, scan squelch and PL deviation keys follow the
        /// AnalogConv | Select5 helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SQCHCONT")]
        [HostNode("WeakTypeTieredOut", "CP_RXUNMUTE")]
        [HostNode("WeakTypeTieredOut", "CP_SCANREMCARSQCH")]
        [HostNode("WeakTypeTieredOut", "CP_PLDEV")]
        public static bool CP_SQCHCONT_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5(channelType);
        }

        /// <summary>
        /// Negated IsAnalogChannel, which matches the QuickKeyOverride_Visible result for
        /// CP_ASTROTGSELTY, the key the two methods share.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_COMPSTATE")]
        [HostNode("WeakTypeTieredOut", "CP_PLREQDATA")]
        [HostNode("WeakTypeTieredOut", "CP_ASTROTGSELTY")]
        public static bool CP_COMPSTATE_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsAnalogChannel(channelType);
        }

        /// <summary>
        /// A single key under the IsDigitalChannel rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SYNCMODE")]
        public static bool CP_SYNCMODE_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// The transmit and receive signaling system keys depend only on IsAnalogChannel.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TXSIGSYSIT")]
        [HostNode("WeakTypeTieredOut", "CP_RXSIGSYSIT")]
        public static bool SignalingSystem_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsAnalogChannel(channelType);
        }
        /// <summary>
        /// The emergency system and CP_UKPPERS keys use the four-flag helper that includes Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMSYSIT")]
        [HostNode("WeakTypeTieredOut", "CP_UKPPERS")]
        public static bool EmergencySystem_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING((channelType));
        }

        /// <summary>
        /// Three-flag mask: DigitalConv, CapPlus and Capmax, without LinkedCapPlus.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TGLISTIT")]
        public static bool GroupList_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.Capmax;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Same six flags as RSSIThreshold_dBm_Rep_Visible. ColorCode_ChannelType_Visible adds Dmm
        /// to this set.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_IFFILTER")]
        public static bool IF_Filter_Type_CP_IFFilter_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.CpcVoice | ChannelTypes.CpcData | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// A single key under the IsDigitalChannel rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TEXTMESSAGETYPE")]
        public static bool CP_TEXTMESSAGETYPE_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// Four flags: the PhoneSystem_Visible mask plus LcpVoice.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_NAIPHONEEN")]
        public static bool NetworkApplicationInterfacePhone_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.CpcVoice | ChannelTypes.LcpVoice;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The MPT1327 enable key depends only on IsAnalogChannel.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MPT1327ENABLE")]
        public static bool MPT1327_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsAnalogChannel(channelType);
        }

        /// <summary>
        /// The mask here is only CpcVoice and CpcData.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_FISTMICROPHONEDISABLE")]
        public static bool CP_FISTMICROPHONEDISABLE_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.CpcVoice | ChannelTypes.CpcData;
            // This is the only method in the class that returns IsApplicable's result without
            // negating it, so channel types accepted by the mask give true rather than false.
            return (ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType));
        }

        /// <summary>
        /// Four-flag helper that includes Capmax, as does CP_LOCATIONDATADELIVERYMODE_Visible
        /// below.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_OTABMSTATUS")]
        public static bool CP_OTABMSTATUS_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }

        /// <summary>
        /// Same rule as CP_OTABMSTATUS_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LOCATIONDATADELIVERYMODE")]
        public static bool CP_LOCATIONDATADELIVERYMODE_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }

        /// <summary>
        /// These four OTAR and AHOY keys are also attached to CP_PERCHANNELOTARENABLE_R270_Visible.
        /// The two methods differ only in their ProductCPVersion attributes, and which one applies
        /// is decided by the code that reads them. Here the check is IsDigitalChannel.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PERCHANNELOTARENABLE")]
        [HostNode("WeakTypeTieredOut", "CP_OTARMODE")]
        [HostNode("WeakTypeTieredOut", "CP_OTARCKR_GUI")]
        [HostNode("WeakTypeTieredOut", "CP_AHOYDISABLE")]
        [ProductCPVersion(Product = ProductFamily.Polaris, Version = "08.04-11.00")]
        public static bool CP_PERCHANNELOTARENABLE_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// Same four keys, tied to Polaris version 11.00 and to Tetra. The rule here is an explicit
        /// two-flag mask instead of IsDigitalChannel.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PERCHANNELOTARENABLE")]
        [HostNode("WeakTypeTieredOut", "CP_OTARMODE")]
        [HostNode("WeakTypeTieredOut", "CP_OTARCKR_GUI")]
        [HostNode("WeakTypeTieredOut", "CP_AHOYDISABLE")]
        [ProductCPVersion(Product = ProductFamily.Polaris, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.Tetra)]
        public static bool CP_PERCHANNELOTARENABLE_R270_Visible(INode self, string channelType)
        {
            // The DigitalConv | Capmax mask is built inline inside the call. The result matches
            // CP_DIGITALORANALOGBSI_ChannelType_Visible for any channel type.
            return !(ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelTypes.DigitalConv | ChannelTypes.Capmax));
        }


        /// <summary>
        /// The five-flag mask equals the one in EmergencyAlarmIndication_Mat_Visible. The outer
        /// parentheses do not change the combined value.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_EMERGENCY_CALL_DECODE_TONE_ENABLE")]
        public static bool CP_EMERGENCY_CALL_DECODE_TONE_ENABLE_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = (ChannelTypes.AnalogConv | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax);
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The DMR3 system, site and channel keys use IsCapmaxChannel, as does
        /// CP_DEFAULTCALLPRIORITYLEVEL_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_DMR3SYSTEM")]
        [HostNode("WeakTypeTieredOut", "CP_DMR3Sites")]
        [HostNode("WeakTypeTieredOut", "CP_DMR3Channels")]
        public static bool DMR3TrunkingSystem_Visible(INode self, string channelType)
        {
            return (!ChannelTypeComparisonExtension.IsCapmaxChannel(channelType));
        }

        /// <summary>
        /// Despite the VisibleAndApplicable suffix, the body is the same negated IsDigitalChannel
        /// check as the _Visible methods.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_DUALSLOTDATAOPERATION")]
        public static bool CP_DUALSLOTDATAOPERATION_VisibleAndApplicable(INode self, string channelType)
        {
            return !(ChannelTypeComparisonExtension.IsDigitalChannel(channelType));
        }

        /// <summary>
        /// Same rule as CP_DUALSLOTDATAOPERATION_VisibleAndApplicable, attached to the per-site
        /// roaming RSSI threshold key.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PERSITEROAMINGRSSITHRESHOLD")]
        public static bool PerSiteRoamingRSSIThreshold_VisibleAndApplicable(INode self, string channelType)
        {
            return !(ChannelTypeComparisonExtension.IsDigitalChannel(channelType));
        }

        /// <summary>
        /// All five telemetry GPO level keys share the six-flag helper that includes Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TELEMETRYVIO1GPOLEVEL")]
        [HostNode("WeakTypeTieredOut", "CP_TELEMETRYVIO2GPOLEVEL")]
        [HostNode("WeakTypeTieredOut", "CP_TELEMETRYVIO3GPOLEVEL")]
        [HostNode("WeakTypeTieredOut", "CP_TELEMETRYVIO4GPOLEVEL")]
        [HostNode("WeakTypeTieredOut", "CP_TELEMETRYVIO5GPOLEVEL")]
        public static bool CP_TELEMETRYVIOGPOLEVEL_ChannelType_Visible(INode self, string channelType)
        {
            return (!ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING((channelType)));
        }

        /// <summary>
        /// The fixed privacy key decryption and the clear voice and packet data ignore keys use the
        /// four-flag helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_FIXEDPRIVACYKEYDECRYPTIONENABLE")]
        [HostNode("WeakTypeTieredOut", "CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE")]
        public static bool CP_FIXEDPRIVACYKEYDECRYPTIONENABLE_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING((channelType));
        }

        /// <summary>
        /// A single key under the IsDigitalChannel rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_DIGITALBACKHAULENABLED")]
        public static bool DigitalBackhaul_Visible(INode self, string channelType)
        {
            return (!ChannelTypeComparisonExtension.IsDigitalChannel(channelType));
        }

        /// <summary>
        /// Depends only on IsCapmaxChannel, like the DMR3 keys.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_DEFAULTCALLPRIORITYLEVEL")]
        public static bool CP_DEFAULTCALLPRIORITYLEVEL_Visible(INode self, string channelType)
        {
            return (!ChannelTypeComparisonExtension.IsCapmaxChannel(channelType));
        }

        /// <summary>
        /// A single key under the IsDigitalChannel rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_OVCMDECODEENABLE")]
        public static bool OVCMDecodeEnable_Visible(INode self, string channelType)
        {
            return (!ChannelTypeComparisonExtension.IsDigitalChannel(channelType));
        }

        /// <summary>
        /// Named TieredOut rather than _Visible, but the body follows the same negated
        /// IsDigitalChannel pattern for its four keys.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_LOCATIONPROTOCOLSELECTION")]
        [HostNode("WeakTypeTieredOut", "CP_LIPDATABEARERSERVICE")]
        [HostNode("WeakTypeTieredOut", "CP_TRANSMITINTERRUPTTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_VERTEXPRIVACYENABLE")]
        public static bool DigitalChannelFields_TieredOut(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// Five keys, from auto scan to CP_USELD, share the three-flag AnalogConv | Select5 |
        /// DigitalConv mask with CP_BUSYLEDEN_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_UTOSCANEN")]
        [HostNode("WeakTypeTieredOut", "CP_TALKAROUNDEN")]
        [HostNode("WeakTypeTieredOut", "CP_SCNROAMLISTIT")]
        [HostNode("WeakTypeTieredOut", "CP_TXDEV")]
        [HostNode("WeakTypeTieredOut", "CP_USELD")]
        public static bool AutoScan_ChannelType_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = (ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv);
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The six keys, including channel bandwidth and the TPL codes, use the AnalogConv |
        /// Select5 | Dmm helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TOCEN")]
        [HostNode("WeakTypeTieredOut", "CP_RXTPLCODE")]
        [HostNode("WeakTypeTieredOut", "CP_TXTPLCODE")]
        [HostNode("WeakTypeTieredOut", "CP_EMPHASEL")]
        [HostNode("WeakTypeTieredOut", "CP_REVBURST")]
        [HostNode("WeakTypeTieredOut", "CP_CHNLBWDTH")]
        public static bool DPLTurn_OffCode_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DMM(channelType);
        }

        /// <summary>
        /// Uses the seven-flag helper that adds Wave to the six-flag set.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_OPBEN")]
        public static bool OptionBoard_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKINGWAVE(channelType);
        }

        /// <summary>
        /// The receive-only and VOX keys use the five-flag helper without Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RXONLYEN")]
        [HostNode("WeakTypeTieredOut", "CP_VOXSTATE")]
        public static bool RxOnly_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV(channelType);
        }

        /// <summary>
        /// The reference frequency keys and the plain transmit and receive frequency keys share
        /// this rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RXREFFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_TXREFFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_TXFREQ")]
        [HostNode("WeakTypeTieredOut", "CP_RXFREQ")]

        public static bool RefFrequency_MHz_ChannelType_Visible(INode self, string channelType)
        {
            // Nine flags: the eleven of TOT_sec_Visible minus CapPlus and LinkedCapPlus. A type
            // accepted only under those two flags is not affected here but is by the TOT rule.
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.Dmm | ChannelTypes.CpcVoice | ChannelTypes.CpcData | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The slot assignment key uses the two-flag DigitalConv | CpcData helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SLTASSGMNT")]
        public static bool Repeater_TimeSlot_ChannelType_Visible(INode self, string channelType)
        {
            return (!ChannelType_DGTLCONV6PT25CAPPLUSDATACONV(channelType));
        }

        /// <summary>
        /// A single key under the IsDigitalChannel rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_ALLSYSCALLEN")]
        public static bool CP_ALLSYSCALLEN_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// The voice privacy enable key uses the four-flag helper that includes Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_VOICEPRIVACYEN")]
        public static bool Privacy_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType);
        }

        /// <summary>
        /// CP_TOT and CP_TXPWR get the widest mask in the class.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TOT")]
        [HostNode("WeakTypeTieredOut", "CP_TXPWR")]

        public static bool TOT_sec_Visible(INode self, string channelType)
        {
            // All eleven flags named in the class except Select5-free groupings and Wave:
            // AnalogConv, Select5, DigitalConv, CapPlus, LinkedCapPlus, Capmax, Dmm, CpcVoice,
            // CpcData, LcpVoice, LcpData. Only Wave is missing from the set used elsewhere.
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax | ChannelTypes.Dmm | ChannelTypes.CpcVoice | ChannelTypes.CpcData | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Seven keys, including the TOT warning, speaker, AFC and signaling type keys, follow the
        /// AnalogConv | DigitalConv helper.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TOTWRN")]
        [HostNode("WeakTypeTieredOut", "CP_SPKRSTATE")]
        [HostNode("WeakTypeTieredOut", "CP_AFCEN")]
        [HostNode("WeakTypeTieredOut", "CP_VOICELMT")]
        [HostNode("WeakTypeTieredOut", "CP_DATALMT")]
        [HostNode("WeakTypeTieredOut", "CP_CHASSGNTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_RXSIGTY")]
        public static bool CP_TOTWRN_ChannelType_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVDGTLCONV6PT25(channelType);
        }

        /// <summary>
        /// Two-flag mask with the same flags as the inline mask in
        /// CP_PERCHANNELOTARENABLE_R270_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_DIGITALORANALOGBSI")]
        public static bool CP_DIGITALORANALOGBSI_ChannelType_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Seven flags: the six of the IF filter mask plus Dmm.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_COLORCODE")]
        public static bool ColorCode_ChannelType_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.Dmm | ChannelTypes.CpcVoice | ChannelTypes.CpcData | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Three flags: DigitalConv with both voice flags, without Capmax, unlike
        /// PhoneSystem_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_PHONEGWEN")]
        public static bool PhoneGateway_ChannelType_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.CpcVoice | ChannelTypes.LcpVoice;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The trunk and data revert channel list keys depend only on IsCpcChannel.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TRUNKCHANLISTIT")]
        [HostNode("WeakTypeTieredOut", "CP_DATAREVCHANLISTIT")]
        public static bool VoiceList_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsCpcChannel(channelType);
        }

        /// <summary>
        /// The beacon interval and lost audio tone interval keys use only CapPlus and
        /// LinkedCapPlus.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CAPPLUSBEACONINTERVAL")]
        [HostNode("WeakTypeTieredOut", "CP_LOSTAUDTONEINTERVAL")]
        public static bool BeaconInterval_ms_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Both slot channel-number keys share one mask, so slot 1 and slot 2 always get the same
        /// result.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CAPPLUSCHANNUMSLOT2")]
        [HostNode("WeakTypeTieredOut", "CP_CAPPLUSCHANNUMSLOT1")]
        public static bool Slot2ChannelID_Visible(INode self, string channelType)
        {
            // CpcData is absent while LcpData is present.
            ChannelTypes ChannelType = ChannelTypes.CpcVoice | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Same AnalogConv | Select5 | Dmm helper as Squelch_Visible.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_HCS")]
        public static bool AudioEnhancement_Visible(INode self, string channelType)
        {
            return !ChannelType_ANLGCONVSELECT5DMM(channelType);
        }

        /// <summary>
        /// Two flags, CpcVoice and LcpVoice. Slot2ChannelID_Visible adds LcpData to this pair.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_CAPPLUSPREFLEV")]
        public static bool PreferenceLevel_Visible(INode self, string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.CpcVoice | ChannelTypes.LcpVoice;
            return !ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The four SFR keys, including the inbound and outbound color code keys, share the
        /// IsDigitalChannel rule.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SFRENABLE")]
        [HostNode("WeakTypeTieredOut", "CP_SFRINBOUNDCOLORCODE")]
        [HostNode("WeakTypeTieredOut", "CP_SFROUTBOUNDCOLORCODE")]
        [HostNode("WeakTypeTieredOut", "CP_SFRECA")]
        public static bool CP_SFRENABLE_Visible(INode self, string channelType)
        {
            return !ChannelTypeComparisonExtension.IsDigitalChannel(channelType);
        }

        /// <summary>
        /// The sensor enable key uses the four-flag helper that includes Capmax.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_SENSORENABLE")]
        public static bool SensorEnable_Visible(INode self, string channelType)
        {
            return (!ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(channelType));
        }
        /// <summary>
        /// The private helpers each build one ChannelTypes mask and return IsApplicable's result
        /// without negation. The public callers apply the negation. The helpers are declared as
        /// string extensions but are called with static syntax. Go by each mask, not the helper
        /// name.
        /// </summary>
        private static bool ChannelType_ANLGCONVSELECT5(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Two flags, AnalogConv and DigitalConv.
        /// </summary>
        private static bool ChannelType_ANLGCONVDGTLCONV6PT25(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.DigitalConv;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Adds Dmm to the AnalogConv | Select5 pair.
        /// </summary>
        private static bool ChannelType_ANLGCONVSELECT5DMM(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.Dmm;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Five flags. The two helpers below extend it with Capmax and then with Wave.
        /// </summary>
        private static bool ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Two flags, DigitalConv and CpcData. LcpData is not included here, unlike the four-flag
        /// data helper.
        /// </summary>
        private static bool ChannelType_DGTLCONV6PT25CAPPLUSDATACONV(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.CpcData;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// The three-flag core set that the next helper extends with Capmax.
        /// </summary>
        private static bool ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONV(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Four flags: the previous set plus Capmax.
        /// </summary>
        private static bool ChannelType_DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }
        /// <summary>
        /// Four flags: DigitalConv, Capmax, CpcData and LcpData, with no CapPlus or LinkedCapPlus.
        /// </summary>
        private static bool ChannelType_DGTLCONV6PT25DMR3TRUNKINGCAPPLUSDATACONVLINKEDCAPPLUSDATACONV(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.DigitalConv | ChannelTypes.Capmax | ChannelTypes.CpcData | ChannelTypes.LcpData;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Six flags: the five-flag analog-through-LinkedCapPlus set plus Capmax.
        /// </summary>
        private static bool ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKING(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }

        /// <summary>
        /// Seven flags: the six-flag set plus Wave, the same value VoiceAnnouncementFile_Visible
        /// builds inline.
        /// </summary>
        private static bool ChannelType_ANLGCONVSELECT5DGTLCONV6PT25CAPPLUSSYSCONVLINKEDCAPPLUSSYSCONVDMR3TRUNKINGWAVE(this string channelType)
        {
            ChannelTypes ChannelType = ChannelTypes.AnalogConv | ChannelTypes.Select5 | ChannelTypes.DigitalConv | ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax | ChannelTypes.Wave;
            return ChannelTypeComparisonExtension.IsApplicable(channelType, ChannelType);
        }
    }
}
