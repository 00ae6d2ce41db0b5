/*
 * Base class for Astro radio sequence managers. It talks to a radio through three channels: an
 * IMessageExecutor that sends RCMP/XCMP messages, an IOController that enters and exits program
 * mode and answers single queries, and a CommonIshHandler that reads ISH items. Identity reads
 * batch many queries into one XcmpSuperBundle and fill an AstroRadioParams. The radio UUID is then
 * checked against a process-wide set loaded lazily from two embedded XML resources, and the result
 * is mapped into DeviceInfo or AstroDeviceInfo, with the extended form cached. Before-write and
 * after-read helpers re-key passwords, carry MAC and PIN data from the radio, and validate the
 * codeplug against it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.Rcmp;
using Pritatro.Common.Communication.IshHandler;
using Pritatro.Common.Communication.CommonUtil;
using CommonCommunicationError;
using Pritatro.Common.Parameters;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// base class for Astro SequenceManger
    /// </summary>
    public abstract class AstroSequenceManager : ISequenceManager, IIshBlockSupport
    {
        /// <summary>
        /// Cache behind the ExtendedDeviceInfo property; every ReadExtendedDeviceInfo call
        /// overwrites it, and it stays null until the first read or an explicit set.
        /// </summary>
        private Pritatro.Common.Communication.CommonUtil.ExtendedDeviceInfo m_currExDeviceInfo;
        /// <summary>
        /// Upper bound checked against the encrypted radio key in UnlockRadioPartition; nothing in
        /// this class assigns it, so while it holds the int default 0 any non-empty key fails that
        /// check.
        /// </summary>
        protected int m_MaxTransportPacketSize;
        /// <summary>
        /// Single channel for every RCMP/XCMP exchange in this class, fixed at construction.
        /// </summary>
        private readonly IMessageExecutor m_RcmpWrapper;
        /// <summary>
        /// Never assigned in this class; a derived class must set IOController before OpenSession,
        /// the program-mode helpers, CheckRadioUuid or ValidateCodeplugVersion run, or those calls
        /// dereference null.
        /// </summary>
        IOController _IOController;
        /// <summary>
        /// Used by UpdateMacAddressBeforeWrite, UpdatePINPasswordBeforeWrite and the default
        /// ReadIshItems; like the IOController it must be supplied through the protected property.
        /// </summary>
        private CommonIshHandler _IshHandler;
        protected SessionParameter m_SessionParameter;
        private readonly AstroRadioParams m_ExtendedRadioParams;
        /// <summary>
        /// Trailing characters stripped from version strings the radio reports, so NUL padding or
        /// line endings do not reach DeviceInfo or version comparisons.
        /// </summary>
        private readonly char[] trimChars = new char[] { '\0', ' ', '\r', '\n' };
        /// <summary>
        /// Seeded from the session's ArchiveSession flag in the constructor and changeable
        /// afterwards only through the protected property.
        /// </summary>
        bool _isRadioManagementOperation = false;
        /// <summary>
        /// Contructor to initialize the RCMP Wrapper
        /// </summary>
        /// <param name="rcmpWrapper"> Rcmp Wrapper object</param>
        public AstroSequenceManager(IMessageExecutor rcmpWrapper, SessionParameter sessionParam)
        {
            // Stored without a null check; a null executor would surface only on the first send.
            m_RcmpWrapper = rcmpWrapper;
            m_ExtendedRadioParams = new AstroRadioParams();
            // A missing session parameter is replaced by SessionParameter(0, false), so
            // m_SessionParameter is never null after construction.
            if (sessionParam != null)
                m_SessionParameter = sessionParam;
            else
                m_SessionParameter = new SessionParameter(0, false);
            // Copied once here; later changes to the session object's ArchiveSession do not reach
            // this flag.
            _isRadioManagementOperation = m_SessionParameter.ArchiveSession;
        }
        /// <summary>
        /// IProgressIndicator object interface.
        /// </summary>
        public IProgressIndicator ProgressIndicator { get; set; }

        /// <summary>
        /// Rcmp Wrapper object
        /// </summary>
        protected IMessageExecutor RcmpWrapper { get { return m_RcmpWrapper; } }

        /// <summary>
        /// IO comtroller
        /// </summary>
        protected IOController IOController { get { return _IOController; } set { _IOController = value; } }

        /// <summary>
        /// Ish Handler
        /// </summary>
        protected CommonIshHandler IshHandler { get { return _IshHandler; } set { _IshHandler = value; } }

        /// <summary>
        /// Indicate if radio management operation or not
        /// </summary>
        protected bool IsRadioManagementOperation { get { return _isRadioManagementOperation; } set { _isRadioManagementOperation = value; } }
        
        /// <summary>
        /// Get Radio codeplug version in extended format
        /// </summary>
        public ExtendedDeviceInfo ExtendedDeviceInfo
        {
            // Lazy getter: the first read queries the radio via ReadExtendedDeviceInfo, and later
            // reads return the cached object without radio traffic.
            get
            {
                if ( m_currExDeviceInfo == null )
                {
                    // ReadExtendedDeviceInfo assigns m_currExDeviceInfo itself, so the return
                    // below sees the fresh value; if it throws, the cache stays null and the next
                    // get retries.
                    ReadExtendedDeviceInfo();
                }
                return m_currExDeviceInfo;
            }

            //Changes for BT Code Plug Conversion implentation.
            //Need to get and set the extended device info for specific flow.
            set
            {
                // Replaces the cache directly; assigning null forces the next get to re-query the
                // radio.
                m_currExDeviceInfo = value;
            }
        }

        /// <summary>
        /// Derived classes end the session; pendingDeploy is passed through for them to act on.
        /// </summary>
        public abstract void CloseSession(ushort sessionID, RadioOperation operation, bool pendingDeploy);

        /// <summary>
        /// The codeplug header defaults to null, so callers may omit it.
        /// </summary>
        protected abstract void WriteRadioCodeplug(Pba.PbaObject writePBA, bool forceWrite, bool hostedDepotOperation, CommonFile.CodeplugCommFileHeader cplgHeader = null);

        /// <summary>
        /// skippedIshTypes defaults to null, letting derived readers treat a missing list as
        /// nothing to skip.
        /// </summary>
        public abstract PbaObject ReadDevice(PbaObject referencePba, ushort sessionID, List<ushort> skippedIshTypes = null);

        public abstract PbaObject WriteDevice(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation);

        /// <summary>
        /// Generic over the block identifier type so derived classes decide what a block list
        /// element is.
        /// </summary>
        public abstract PbaObject ReadBlocks<T>(ICollection<T> blockList);

        /// <summary>
        /// Unlocks the radio in three steps that must run in order: read the radio key, send it
        /// back encrypted to unlock security, then optionally unlock one ISH partition. Any
        /// non-Success reply aborts with a CommonCommunicationException and skips the later steps.
        /// </summary>
        protected void UnlockRadioPartition( byte partition )
        {
            //get radio security key;
            RcmpReadRadioKey recRadioKey = new RcmpReadRadioKey();
            // The reply is written into recRadioKey, so its ReplyResult and RadioKey are read from
            // the same object after the call.
            RcmpWrapper.SendAndReceiveMessage( recRadioKey );
            if ( recRadioKey.ReplyResult != RcmpReplyResult.Success )
                throw new CommonCommunicationException( CommonCommunicationErrorCode.CannotUnlockRadioForWrite );

            // encrypt that key and send over to radio to unlock
            byte[] encryptedRadioKey = RadioSecurity.EncryptRadioKey( recRadioKey.RadioKey );
            // The encrypted key has to fit in one transport packet; a larger key is rejected
            // before anything is sent.
            if ( encryptedRadioKey.Length > m_MaxTransportPacketSize )
                throw new CommonCommunicationException( CommonCommunicationErrorCode.UnlockRadioRequestSendBufferInsufficient );
            RcmpUnlockSecurity recUnlock = new RcmpUnlockSecurity( encryptedRadioKey );
            // Only after this security unlock succeeds does the partition-specific unlock below
            // make sense.
            RcmpWrapper.SendAndReceiveMessage( recUnlock );
            if ( recUnlock.ReplyResult != RcmpReplyResult.Success )
                throw new CommonCommunicationException( CommonCommunicationErrorCode.CannotUnlockRadioForWrite );
            
            //if specified unlock the partition
            if ( (partition!=0) && ( partition != 0xff) )
            {
                // Values 0 and 0xFF skip this step entirely; OpenSession always passes 0xD4, so it
                // runs on every non-archive session.
                RcmpIshUnlockPartition recUnlockBlockPartition = new RcmpIshUnlockPartition( partition );
                RcmpWrapper.SendAndReceiveMessage( recUnlockBlockPartition );
                if (recUnlockBlockPartition.ReplyResult!= RcmpReplyResult.Success)
                throw new CommonCommunicationException(CommonCommunicationErrorCode.CannotUnlockRadioForWrite);
            }
        }
        /// <summary>
        /// The read and write variants are virtual so derived classes can use different
        /// program-mode arguments; here all four pass the same values as the non-virtual pair
        /// below.
        /// </summary>
        protected virtual void EnterReadProgramMode()
        {
            IOController.EnterProgramMode(0, null);
        }
        protected virtual void ExitReadProgramMode()
        {
            IOController.ExitProgramMode(1, null);
        }
        protected virtual void EnterWriteProgramMode()
        {
            IOController.EnterProgramMode(0, null);
        }
        protected virtual void ExitWriteProgramMode()
        {
            IOController.ExitProgramMode(1, null);
        }
        /// <summary>
        /// Non-virtual, so it always uses the base arguments (0 to enter, 1 to exit) even when a
        /// derived class overrides the read or write variants.
        /// </summary>
        protected void EnterProgramMode()
        {
            IOController.EnterProgramMode(0, null);
        }
        protected void ExitProgramMode()
        {
            IOController.ExitProgramMode(1, null);
        }
        /// <summary>
        /// For every operation except ConfigArchive, the radio is unlocked first and then switched
        /// into program mode. ReadRadio and WriteRadio pick the matching mode hook, and any other
        /// non-archive operation gets only the unlock. Since UnlockRadioPartition throws on
        /// failure, program mode is never entered on a locked radio.
        /// </summary>
        public virtual void OpenSession(ushort sessionID, RadioOperation operation)
        {
            // for none archive, do following process
            if ( operation != RadioOperation.ConfigArchive )
            {
                // unlock the radio
                UnlockRadioPartition( 0xD4 );
                
                // enter to program mode
                if ( operation == RadioOperation.ReadRadio )
                    EnterReadProgramMode();
                else if ( operation == RadioOperation.WriteRadio )
                    EnterWriteProgramMode();
            }
        }

        /// <summary>
        /// Static and thread-safe: with ExecutionAndPublication only one thread runs
        /// GetSupportedUuids and every instance shares the result. If the factory throws, Lazy
        /// caches that exception, so later reads rethrow it.
        /// </summary>
        private static readonly Lazy<Dictionary<Guid, string>> SupportedUuids = new Lazy<Dictionary<Guid, string>>(GetSupportedUuids, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Merges two embedded XML lists into one GUID-to-description map; the first resource is
        /// loaded first, so for a GUID present in both its description wins.
        /// </summary>
        private static Dictionary<Guid, string> GetSupportedUuids()
        {
            Dictionary<Guid, string> supportedUuids = new Dictionary<Guid, string>();

            string resourceName = "Pritatro.Common.Communication.CpsSequenceManagerData.xml";
            string vertexResourceName = "Pritatro.Common.Communication.CpsVertexSequenceManagerData.xml";

            // Order matters only for duplicates, which LoadUuidsFromXmlResource skips after the
            // first occurrence.
            LoadUuidsFromXmlResource(supportedUuids, resourceName);
            LoadUuidsFromXmlResource(supportedUuids, vertexResourceName);
            return supportedUuids;
        }

        /// <summary>
        /// Reads the embedded resource from the executing assembly and adds each Uuid node's Value
        /// attribute as a Guid key, with the Description attribute or an empty string as value.
        /// </summary>
        private static void LoadUuidsFromXmlResource(Dictionary<Guid, string> target, string xmlResourceName)
        {
            using (Stream xmlStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(xmlResourceName))
            {
                XmlDocument xmlFile = new XmlDocument();
                // The resource name must match an embedded resource exactly; otherwise there is no
                // stream to load.
                xmlFile.Load(xmlStream);
                // The path is evaluated from the document node, so the root element must be
                // CpsSequenceManagerData.
                XmlNodeList uuidList = xmlFile.SelectNodes("CpsSequenceManagerData/SupportedUuidList/Uuid");
                if (uuidList != null)
                {
                    foreach (XmlNode xn in uuidList)
                    {
                        //get attributes of a uuid
                        XmlAttribute uuidAttribute = xn.Attributes["Value"];
                        // Nodes without a Value attribute are ignored; a missing Description only
                        // leaves the description empty.
                        XmlAttribute descriptionAttribute = xn.Attributes["Description"];
                        // new Guid(string) throws FormatException on text that isn't a GUID, which
                        // would fail the whole lazy load.
                        if (uuidAttribute != null)
                        {
                            string description = string.Empty;
                            if (descriptionAttribute != null)
                            {
                                description = descriptionAttribute.Value;
                            }

                            // skip one if already added into supported list
                            if (!target.ContainsKey(new Guid(uuidAttribute.Value)))
                            {
                                //populated supported uuids
                                target.Add(new Guid(uuidAttribute.Value), description);
                            }
                        }
                    }
                }
            }
        }

        // Read radio params from radio and sets the AstroRadioParams object
        private AstroRadioParams ReadBasicRadioParams()
        {
            // Fetches basic identity in one round trip: ten requests are queued in a single
            // XcmpSuperBundle and each message object receives its own reply.
            AstroRadioParams rp = null;
            XcmpSuperBundle ssb = new XcmpSuperBundle( true );
            RcmpReadWriteModelNumber recRWModelNum = new RcmpReadWriteModelNumber(0x00, null);
            ssb.AddRcmpMessage(recRWModelNum);
            RcmpReadWriteSerialNumber recRWSerialNum = new RcmpReadWriteSerialNumber(SerialNumberOperationType.ReadSerialNumberChars, null);
            ssb.AddRcmpMessage(recRWSerialNum);
            RcmpReadUUID recReadUuid = new RcmpReadUUID();
            ssb.AddRcmpMessage(recReadUuid);
            RcmpVersionInformation recUuid = new RcmpVersionInformation(VersionInfoType.RadioCodeplug);
            ssb.AddRcmpMessage(recUuid);
            RcmpVersionInformation recPsdtVersions = new RcmpVersionInformation(VersionInfoType.PersonalitySoftware);
            ssb.AddRcmpMessage(recPsdtVersions);
            RcmpVersionInformation recHostVersions = new RcmpVersionInformation(VersionInfoType.FirmwareVersionInformation);
            ssb.AddRcmpMessage(recHostVersions);
            RcmpVersionInformation recPBBFVersion = new RcmpVersionInformation(VersionInfoType.PendingBbfVersionInformation);
            ssb.AddRcmpMessage(recPBBFVersion);
            RcmpHexVersionInformation recSessionId = new RcmpHexVersionInformation(VersionInfoType.CodeplugSessionID);
            ssb.AddRcmpMessage(recSessionId);
            RcmpVersionInformation recBBFVersions = new RcmpVersionInformation(VersionInfoType.BackboneFirmwareVersionInformation);
            ssb.AddRcmpMessage(recBBFVersions);
            XcmpRadioUpdateControl recDownloadPercent = new XcmpRadioUpdateControl(UpdateControlAction.Query);
            ssb.AddRcmpMessage(recDownloadPercent);
            // One timeout covers the whole bundle, since all ten requests travel as one exchange.
            ssb.ReadTimeout = 15000;
            RcmpWrapper.SendAndReceiveMessage(ssb);

            // Six replies are required, checked in order: serial number, model number, UUID,
            // codeplug version, PSDT version and host version. The first one that isn't Success
            // throws RadioIdentifyFailed, and rp is discarded.
            rp = new AstroRadioParams();
            //these 4 itmes are mandatory.
            if (recRWSerialNum.ReplyResult == RcmpReplyResult.Success)
            {
                rp.SerialNumber = recRWSerialNum.SerialNumber;
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioIdentifyFailed);
            }

            if (recRWModelNum.ReplyResult == RcmpReplyResult.Success)
            {
                rp.ModelNumber = recRWModelNum.ModelNumber;
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioIdentifyFailed);
            }

            if (recReadUuid.ReplyResult == RcmpReplyResult.Success)
            {
                // new Guid(byte[]) requires exactly 16 bytes and throws ArgumentException
                // otherwise.
                rp.Uuid = new Guid(recReadUuid.UUID);
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioIdentifyFailed);
            }

            if (recUuid.ReplyResult == RcmpReplyResult.Success)
            {
                rp.CodeplugVersion = recUuid.VersionInformation.TrimEnd(trimChars);
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioIdentifyFailed);
            }

            if (recPsdtVersions.ReplyResult == RcmpReplyResult.Success)
            {
                rp.PsdtVersion = recPsdtVersions.VersionInformation.TrimEnd(trimChars);
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioIdentifyFailed);
            }

            if (recHostVersions.ReplyResult == RcmpReplyResult.Success)
            {
                rp.HostVersion = recHostVersions.VersionInformation.TrimEnd(trimChars);
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioIdentifyFailed);
            }

            // The remaining four replies are optional; on failure the matching AstroRadioParams
            // property is left at whatever the object starts with.
            if (recPBBFVersion.ReplyResult == RcmpReplyResult.Success)
            {
                rp.PendingBbfBundleVersion = recPBBFVersion.VersionInformation.TrimEnd(trimChars);
            }

            if (recSessionId.ReplyResult == RcmpReplyResult.Success)
            {
                // The session ID is stored untrimmed, unlike the other version strings.
                rp.CodeplugSessionID = recSessionId.VersionInformation;
            }

            if (recBBFVersions.ReplyResult == RcmpReplyResult.Success)
            {
                rp.BBFBundleVersion = recBBFVersions.VersionInformation.TrimEnd(trimChars);
            }

            if (recDownloadPercent.ReplyResult == RcmpReplyResult.Success)
            {
                rp.DownloadPercent = recDownloadPercent.Value;
            }

            return (rp);
        }

        /// <summary>
        /// This method reads the UUID params from radio and checks if its a supported uuid.
        /// </summary>
        /// <returns> Returns if uuid is supported or not </returns>
        private bool CheckRadioUuid()
        {
            // get the uuid of the radio
            byte[] rawUuid = IOController.QueryRadioUUID();
            // The UUID comes from a separate IOController query rather than the bundle reply, so
            // ReadBasicRadioIdentity talks to the radio twice. new Guid(byte[]) needs exactly 16
            // bytes.
            Guid radioUuid = new Guid(rawUuid); //extract the uuid of radio.
            //match radio uuid with the supported uuids
            var suppUuids = SupportedUuids.Value;
            // A linear scan over the keys; it gives the same answer as a ContainsKey lookup.
            foreach (Guid uuid in suppUuids.Keys)
            {
                if (uuid == (radioUuid))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Copies identity fields into deviceInfo and derives the OTAP connection type and the
        /// storage type. It throws PsdtVersionUnknown when the PSDT version is empty.
        /// </summary>
        private static void ParseBasicInfo(DeviceInfo deviceInfo, AstroRadioParams radioData)
        {
            deviceInfo.CodeplugVersion = radioData.CodeplugVersion;
            deviceInfo.ModelNumber = radioData.ModelNumber;
            deviceInfo.SerialNumber = radioData.SerialNumber;
            deviceInfo.SoftwareVersion = radioData.HostVersion;
            // An existing ConnectionInfo is kept and only its OtapConnectionType is overwritten.
            if (deviceInfo.ConnectionInfo == null)
            {
                deviceInfo.ConnectionInfo = new ConnectionInfo();
            }

            // Among the shown readers, only ReadExtendedRadioParams fills this value, as the text
            // of the first status element; it is parsed back to a byte here.
            if (!string.IsNullOrEmpty(radioData.DefaultGatewayNetworkAttachmentValue))
            {
                // Convert.ToByte throws on text outside 0–255 or on non-digits, and any value not
                // named below falls to Networked.
                NetworkAttachmentValue defaultGatewayNetworkAttachmentPref = (NetworkAttachmentValue)Convert.ToByte(radioData.DefaultGatewayNetworkAttachmentValue);
                switch (defaultGatewayNetworkAttachmentPref)
                {
                    case NetworkAttachmentValue.Internal:
                        {
                            deviceInfo.ConnectionInfo.OtapConnectionType = OTAPConnectionType.InternalNetwork;
                            break;
                        }
                    case NetworkAttachmentValue.NotAvailable:
                        {
                            deviceInfo.ConnectionInfo.OtapConnectionType = OTAPConnectionType.DialUp;
                            break;
                        }
                    default:
                        {
                            deviceInfo.ConnectionInfo.OtapConnectionType = OTAPConnectionType.Networked;
                            break;
                        }
                }
            }
            else
            {
                // An absent value gives the same result as the default case, Networked.
                deviceInfo.ConnectionInfo.OtapConnectionType = OTAPConnectionType.Networked;
            }

            deviceInfo.RadioBBFSuiteVersion = radioData.BBFBundleVersion;
            // The leading character of the PSDT version is dropped and the rest parsed as
            // System.Version. For example, if the remainder parses as 3.2 and the minimum constant
            // is 3.1, CompareTo gives 1 and storage is NVM; an equal version also gives NVM, and a
            // smaller one gives FLASH.
            if (radioData.PsdtVersion.Length > 0)
            {
                // A remainder that isn't a dotted number makes the Version constructor throw
                // before RadioStorage is set.
                Version psdtVersion = new Version(radioData.PsdtVersion.Remove(startIndex: 0, count: 1));
                var suppStorageTypeVersion = new Version(PbaValidationConstants.MinSupportedVersionFlash2NVM);
                deviceInfo.RadioStorage = (psdtVersion.CompareTo(suppStorageTypeVersion) >= 0) ? RadioStorage.NVM : RadioStorage.FLASH;
            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.PsdtVersionUnknown);
            }

            deviceInfo.PendingBBFSuiteVersion = radioData.PendingBbfBundleVersion;
            deviceInfo.CodeplugSessionID = radioData.CodeplugSessionID;
            deviceInfo.DownloadPercent = radioData.DownloadPercent;
        }

        /// <summary>
        /// Copies the extended fields that have no place in DeviceInfo onto AstroDeviceInfo; it is
        /// called after ParseBasicInfo, so RadioBBFSuiteVersion is set again to the same value.
        /// </summary>
        private static void ParseExtendedInfo(AstroDeviceInfo deviceInfo, AstroRadioParams radioData)
        {
            deviceInfo.UUID = radioData.Uuid.ToString();
            deviceInfo.RadioBBFSuiteVersion = radioData.BBFBundleVersion;
            deviceInfo.TuneVersion = radioData.TuneVersion;
            deviceInfo.PsdtVersion = radioData.PsdtVersion;
            deviceInfo.MaceFlashVersion = radioData.MaceFlashVersion;
            deviceInfo.DspVersion = radioData.DspVersion;
            deviceInfo.BootloaderVersion = radioData.BootAppVersion;
            deviceInfo.OptionBoardFlashImageType = radioData.OptBrdFlashImageType;
            deviceInfo.OptionBoardFlashImageVersion = radioData.OptBrdFlashImageVersion; // depend on OptionBoardFlashImageType to read
            deviceInfo.OptionBoardHardwareHostVersion = radioData.OptBrdHwHostVersion;
            deviceInfo.OptionBoardHardwareNotPresentFlag = radioData.OptBrdHwNotPresentFlag;
            deviceInfo.OptionBoardHardwareType = radioData.OptBrdHardwareType;
            deviceInfo.OptionBoardName = radioData.OptBoardName;
            deviceInfo.ConsoletteBoardHardwareType = radioData.ConBrdHardwareType;
            deviceInfo.ConsoletteBoardHardwareHostVersion = radioData.ConBrdHwHostVersion;
            deviceInfo.MaceSecureHardwareType = radioData.MaceHardwareType;
            deviceInfo.MaceSecureHardwareVersion = radioData.MaceHardwareVersion;
            // The ESN is copied into a new array rather than shared, and it is set only when bytes
            // were actually read; otherwise deviceInfo.ESN keeps its initial value.
            if (radioData.ESerialNumber != null && radioData.ESerialNumber.Length > 0)
            {
                deviceInfo.ESN = new byte[radioData.ESerialNumber.Length];
                radioData.ESerialNumber.CopyTo(deviceInfo.ESN, 0);
            }
        }

        /// <summary>
        /// Used by ReadDeviceInfo: basic parameters are read first, so a radio failing
        /// identification throws RadioIdentifyFailed before the UUID check can throw
        /// RadioUuidUnsupported.
        /// </summary>
        private AstroRadioParams ReadBasicRadioIdentity()
        {
            // READ OEM RADIO PARAMS
            AstroRadioParams radioData = ReadBasicRadioParams();

            if (!CheckRadioUuid())
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioUuidUnsupported);
            }

            return (radioData);
        }

        /// <summary>
        /// Extended counterpart used by ReadExtendedDeviceInfo; it checks the UUID already returned
        /// in the bundle instead of querying the radio again.
        /// </summary>
        internal AstroRadioParams ReadExtendedRadioIdentity()
        {
            // READ OEM RADIO PARAMS
            AstroRadioParams radioData = ReadExtendedRadioParams();

            if (!CheckUuidFromRadioParam(radioData.Uuid))
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioUuidUnsupported);
            }
            return (radioData);
        }

        /// <summary>
        /// The same membership test as CheckRadioUuid, applied to a Guid already in hand.
        /// </summary>
        private bool CheckUuidFromRadioParam(Guid radioParamUuid)
        {
            var suppUuids = SupportedUuids.Value;
                //match radio uuid with the supported uuids
            foreach (Guid uuid in suppUuids.Keys)
            {
                if (uuid == (radioParamUuid))
                {
                    return (true);
                }
            }
            return false;

        }

        //read the bb extended version
        private AstroRadioParams ReadExtendedRadioParams()
        {
            // Fetches identity plus option board, consolette, security module and encrypted serial
            // number data in one bundle of 22 requests.
            AstroRadioParams rp = null;
            XcmpSuperBundle ssb = new XcmpSuperBundle(true);
            RcmpReadWriteModelNumber recRWModelNum = new RcmpReadWriteModelNumber(0x00, null);
            ssb.AddRcmpMessage(recRWModelNum);
            RcmpReadWriteSerialNumber recRWSerialNum = new RcmpReadWriteSerialNumber(SerialNumberOperationType.ReadSerialNumberChars, null);
            ssb.AddRcmpMessage(recRWSerialNum);
            RcmpReadUUID recReadUuid = new RcmpReadUUID();
            ssb.AddRcmpMessage(recReadUuid);
            RcmpRadioStatus rdDefaultGatewayNPV = new RcmpRadioStatus(RadioStatusCondition.DefaultGatewayNetworkAttachmentValue); //Network Attachment Preference
            ssb.AddRcmpMessage(rdDefaultGatewayNPV);
            RcmpVersionInformation recCpsVer = new RcmpVersionInformation(VersionInfoType.RadioCodeplug);
            ssb.AddRcmpMessage(recCpsVer);
            RcmpVersionInformation recHostVer = new RcmpVersionInformation(VersionInfoType.FirmwareVersionInformation);
            ssb.AddRcmpMessage(recHostVer);
            RcmpVersionInformation recBBFVer = new RcmpVersionInformation(VersionInfoType.BackboneFirmwareVersionInformation);
            ssb.AddRcmpMessage(recBBFVer);
            RcmpVersionInformation recOptBrdTuneVer = new RcmpVersionInformation(VersionInfoType.OptionBoardTuneVersionInformation);
            ssb.AddRcmpMessage(recOptBrdTuneVer);
            RcmpVersionInformation recOptBrdBtldApplVer = new RcmpVersionInformation(VersionInfoType.OptionBoardBootloaderVersionInformation);
            ssb.AddRcmpMessage(recOptBrdBtldApplVer);
            RcmpVersionInformation recOptBrdDspVer = new RcmpVersionInformation(VersionInfoType.OptionBoardDspVersionInformation);
            ssb.AddRcmpMessage(recOptBrdDspVer);
            RcmpVersionInformation recOptBrdFlashVer = new RcmpVersionInformation(VersionInfoType.OptionBoardFlashVersionInformation);
            ssb.AddRcmpMessage(recOptBrdFlashVer);
            RcmpVersionInformation recPsdtVer = new RcmpVersionInformation(VersionInfoType.PersonalitySoftware);
            ssb.AddRcmpMessage(recPsdtVer);
            RcmpVersionInformation recOptBrdVer = new RcmpVersionInformation(VersionInfoType.OptionBoardName);
            ssb.AddRcmpMessage(recOptBrdVer);
            RcmpVersionInformation recOptBrdHwTypeVer = new RcmpVersionInformation(VersionInfoType.OptionBoardHardwareTypeInformation);
            ssb.AddRcmpMessage(recOptBrdHwTypeVer);
            RcmpVersionInformation recOptBrdHostVer = new RcmpVersionInformation(VersionInfoType.OptionBoardHardwareVersionInformation);
            ssb.AddRcmpMessage(recOptBrdHostVer);
            RcmpVersionInformation recOptBrdFlashImageVer = new RcmpVersionInformation(VersionInfoType.OptionBoardFlashImageVersion);
            ssb.AddRcmpMessage(recOptBrdFlashImageVer);
            RcmpVersionInformation recOptBrdFlashTypeHostVer = new RcmpVersionInformation(VersionInfoType.OptionBoardFlashImageType);
            ssb.AddRcmpMessage(recOptBrdFlashTypeHostVer);
            RcmpVersionInformation recConBrdHwTypeVer = new RcmpVersionInformation(VersionInfoType.ConsoletteHardwareType);
            ssb.AddRcmpMessage(recConBrdHwTypeVer);
            RcmpVersionInformation recConBrdHostVer = new RcmpVersionInformation(VersionInfoType.ConsoletteHardwareVersionInformation);
            ssb.AddRcmpMessage(recConBrdHostVer);
            RcmpReadWriteSerialNumber recReadEnSn = new RcmpReadWriteSerialNumber(SerialNumberOperationType.ReadEncryptedSerialNumber, null);
            ssb.AddRcmpMessage(recReadEnSn);
            RcmpVersionInformation recSecurityModuleHwTypeVer = new RcmpVersionInformation(VersionInfoType.SecurityModuleHardwareType);
            ssb.AddRcmpMessage(recSecurityModuleHwTypeVer);
            RcmpVersionInformation recSecurityModuleHwVersionVer = new RcmpVersionInformation(VersionInfoType.SecurityModuleHardwareVersion);
            ssb.AddRcmpMessage(recSecurityModuleHwVersionVer);
            // One timeout for the whole bundle, the same as in ReadBasicRadioParams.
            ssb.ReadTimeout = 15000;
            RcmpWrapper.SendAndReceiveMessage(ssb);

            rp = new AstroRadioParams();

            // These ten fields are taken without consulting ReplyResult; unlike
            // ReadBasicRadioParams, a failed reply here raises no RadioIdentifyFailed.
            rp.SerialNumber = recRWSerialNum.SerialNumber;
            rp.ModelNumber = recRWModelNum.ModelNumber;
            rp.Uuid = new Guid(recReadUuid.UUID);
            rp.CodeplugVersion = recCpsVer.VersionInformation.TrimEnd(trimChars);
            rp.HostVersion = recHostVer.VersionInformation.TrimEnd(trimChars);
            rp.TuneVersion = recOptBrdTuneVer.VersionInformation.TrimEnd(trimChars);
            rp.BootAppVersion = recOptBrdBtldApplVer.VersionInformation.TrimEnd(trimChars);
            rp.DspVersion = recOptBrdDspVer.VersionInformation.TrimEnd(trimChars);
            rp.MaceFlashVersion = recOptBrdFlashVer.VersionInformation.TrimEnd(trimChars);
            rp.PsdtVersion = recPsdtVer.VersionInformation.TrimEnd(trimChars); ;

            //Following are optional
            if (recBBFVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.BBFBundleVersion = recBBFVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recOptBrdHwTypeVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.OptBrdHardwareType = recOptBrdHwTypeVer.VersionInformation.TrimEnd(trimChars);
                // A successful reply whose text is empty after trimming marks the option board
                // hardware as absent; a failed reply leaves the flag untouched.
                if (string.IsNullOrEmpty(rp.OptBrdHardwareType))
                {
                    rp.OptBrdHwNotPresentFlag = true;
                }
            }

            if (recOptBrdVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.OptBoardName = recOptBrdVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recOptBrdHostVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.OptBrdHwHostVersion = recOptBrdHostVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recOptBrdFlashTypeHostVer.ReplyResult == RcmpReplyResult.Success)
            {
                // The flash image version is read only when the flash image type reply succeeded,
                // and its own ReplyResult is not checked.
                rp.OptBrdFlashImageType = recOptBrdFlashTypeHostVer.VersionInformation.TrimEnd(trimChars);
                // New in R02.20.00 - it needs to be concatenated with what's in the OBHwHostVer
                rp.OptBrdFlashImageVersion = recOptBrdFlashImageVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recConBrdHwTypeVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.ConBrdHardwareType = recConBrdHwTypeVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recConBrdHostVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.ConBrdHwHostVersion = recConBrdHostVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recReadEnSn.ReplyResult == RcmpReplyResult.Success)
            {
                // Raw bytes, not trimmed text; ParseExtendedInfo later copies them into
                // AstroDeviceInfo.ESN.
                rp.ESerialNumber = recReadEnSn.SerialRawBytes;
            }

            if (recSecurityModuleHwTypeVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.MaceHardwareType = recSecurityModuleHwTypeVer.VersionInformation.TrimEnd(trimChars);
            }

            if (recSecurityModuleHwVersionVer.ReplyResult == RcmpReplyResult.Success)
            {
                rp.MaceHardwareVersion = recSecurityModuleHwVersionVer.VersionInformation.TrimEnd(trimChars);
            }

            if (rdDefaultGatewayNPV.ReplyResult == RcmpReplyResult.Success)
            {
                // Only the first status element is kept, as its ToString text, which
                // ParseBasicInfo converts back with Convert.ToByte.
                rp.DefaultGatewayNetworkAttachmentValue = rdDefaultGatewayNPV.Status[0].ToString();
            }

            return (rp);
        }

        /// <summary>
        /// this method updates Wi-Fi Password, MAC address, External Data modem password, according to firmware 
        /// </summary>
        /// <param name="pbaToWrite"></param>
        protected void UpdateWiFiPasswordBeforeWrite(PbaObject pbaToWrite)
        {
            // Re-encrypts the Wi-Fi password in the codeplug from the default key to the radio
            // ESN. Reading the ExtendedDeviceInfo property may trigger a full radio identity read
            // if nothing is cached.
            try
            {
                // Argument order sets the direction: here the default key comes first and the ESN
                // second, the reverse of UpdateWiFiPasswordAfterRead.
                CodeplugParseHelper.UpdateWiFiEncryptPassword(pbaToWrite, authAES.AESCryptography.CIPHER_DEF_KEY,
                    (ExtendedDeviceInfo as AstroDeviceInfo).ESN);
            }
            catch (Exception ex)
            {
                // Any failure, including a null from the AstroDeviceInfo cast, is logged and
                // replaced by BeforeWriteUpdateWiFiFailed, so callers see only that code.
                TraceLogger.Instance.WriteError("UpdateWiFiPasswordBeforeWrite failed with: {0}", ex.Message);
                throw new CommonCommunicationException(CommonCommunicationErrorCode.BeforeWriteUpdateWiFiFailed);
            }
        }

        /// <summary>
        /// Reverses UpdateWiFiPasswordBeforeWrite: the ESN is the first key and the default key the
        /// second, so a codeplug read from the radio is re-keyed to the default key.
        /// </summary>
        protected void UpdateWiFiPasswordAfterRead(PbaObject pbaForRead)
        {
            try
            {
                CodeplugParseHelper.UpdateWiFiEncryptPassword(pbaForRead,
                    (ExtendedDeviceInfo as AstroDeviceInfo).ESN, authAES.AESCryptography.CIPHER_DEF_KEY);
            }
            catch (Exception ex)
            {
                TraceLogger.Instance.WriteError("UpdateWiFiPasswordAfterRead failed with: {0}", ex.Message);
                throw new CommonCommunicationException(CommonCommunicationErrorCode.AfterReadUpdateWiFiFailed);
            }
        }

        /// <summary>
        /// External data modem counterpart of UpdateWiFiPasswordBeforeWrite, with the same key
        /// order and the same wrapping of any exception.
        /// </summary>
        protected void UpdateExternalDataModemPasswordBeforeWrite(PbaObject pbaToWrite)
        {
            try
            {
                CodeplugParseHelper.UpdateExternalDataModemEncryptPassword(pbaToWrite, authAES.AESCryptography.CIPHER_DEF_KEY,
                    (ExtendedDeviceInfo as AstroDeviceInfo).ESN);
            }
            catch (Exception ex)
            {
                TraceLogger.Instance.WriteError("UpdateExternalDataModemPasswordBeforeWrite failed with: {0}", ex.Message);
                throw new CommonCommunicationException(CommonCommunicationErrorCode.BeforeWriteUpdateEDMPasswordFailed);
            }

        }

        /// <summary>
        /// Reverse direction of UpdateExternalDataModemPasswordBeforeWrite, used after a read.
        /// </summary>
        protected void UpdateExternalDataModemPasswordAfterRead(PbaObject pbaForRead)
        {
            try
            {
                CodeplugParseHelper.UpdateExternalDataModemEncryptPassword(pbaForRead,
                    (ExtendedDeviceInfo as AstroDeviceInfo).ESN, authAES.AESCryptography.CIPHER_DEF_KEY);
            }
            catch (Exception ex)
            {
                TraceLogger.Instance.WriteError("UpdateExternalDataModemPasswordAfterRead failed with: {0}", ex.Message);
                throw new CommonCommunicationException(CommonCommunicationErrorCode.AfterReadUpdateEDMPasswordFailed);
            }
        }


        /// <summary>
        /// Copies three 6-byte fields from the radio's current ISH item into pbaToWrite, so these
        /// bytes on the radio win over the ones in the file. A field is skipped when the radio item
        /// is too short to hold it.
        /// </summary>
        protected void UpdateMacAddressBeforeWrite(PbaObject pbaToWrite)
        {
            try
            {
                List<IshHeader> headersToRead = new List<IshHeader>();
                headersToRead.Add(new IshHeader(0xD0, 0x384, 0x00));
                // Reads only this single header from the radio and wraps it in a temporary
                // PbaObject, so ReadMacAddressFields can search it like any codeplug.
                IshItemCollection ishCollection = IshHandler.ReadIshItems(headersToRead, ProgressIndicator);
                
                PbaObject codeplug = new PbaObject();
                codeplug.SetCodeplug(ishCollection);

                // Offsets 0xA3, 0xC8 and 0xCE are used both to read from the radio copy and to
                // write into pbaToWrite, so each field lands at the same position it came from.
                int index = 0xA3;
                byte[] newMAC = ReadMacAddressFields(codeplug, index, 0x06);
                if (newMAC != null)
                {
                    CodeplugParseHelper.WriteMacAddress(pbaToWrite, newMAC, index);
                }

                index = 0xC8;
                newMAC = ReadMacAddressFields(codeplug, index, 0x06);
                if (newMAC != null)
                {
                    CodeplugParseHelper.WriteMacAddress(pbaToWrite, newMAC, index);
                }

                index = 0xCE;
                newMAC = ReadMacAddressFields(codeplug, index, 0x06);
                if (newMAC != null)
                {
                    CodeplugParseHelper.WriteMacAddress(pbaToWrite, newMAC, index);
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Instance.WriteError("UpdateMacAddressBeforeWrite failed with: {0}", ex.Message);
                // Unlike the password helpers, the original exception is rethrown with its stack
                // trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Returns a copy of length bytes at index from an item of ISH type 0x384, or null. The
        /// data must be strictly longer than index + length: for index 0xCE (206) and length 6 that
        /// means at least 213 bytes. If several items match, the last one wins.
        /// </summary>
        private byte[] ReadMacAddressFields(PbaObject pba, int index, int length)
        {
            IshItemCollection readIshItemCollection = pba.GetCodeplugInIshItemCollection();
            byte[] newMacData = null;
            foreach (KeyValuePair<IshHeader, IshItem> ishItemEntity in readIshItemCollection)
            {
                if (ishItemEntity.Value.Data != null && ishItemEntity.Key.IshType == 0x384 && ishItemEntity.Value.Data.Length > index + length)
                {
                    newMacData = new byte[length];
                    System.Array.Copy(ishItemEntity.Value.Data, index, newMacData, 0, length);
                }
            }
            return newMacData;
        }

        /// <summary>
        /// True only when the reported software version compares strictly greater than the literal;
        /// an equal version returns false. Reading the property may trigger a radio identity read.
        /// </summary>
        protected bool IsFirmwareSupport_ESN_Encryption_Decryption()
        {
            return VersionComparator.CompareVersions(ExtendedDeviceInfo.SoftwareVersion,
                "D08.85.00") > 0;
        }


        /// <summary>
        /// this method updates the codeplug data before writing.
        /// </summary>
        /// <param name="pbaToWrite">Codeplug data which want to update</param>
        protected void UpdatePINPasswordBeforeWrite(PbaObject pbaToWrite)
        {
            // Brings the PIN/password block of pbaToWrite in line with the radio's encryption
            // flag, which is read from the radio's own ISH item. If the flag is set, the password
            // is re-encrypted with the ESN. If not, it is decrypted and written back as clear user
            // and admin parts.
            try
            {
                //read the existing PSWD and Flag
                List<IshHeader> headersToRead = new List<IshHeader>();
                headersToRead.Add(new IshHeader(0xD4, 0x387, 0x00));

                // The radio item is read before the block check below, so radio traffic happens
                // even when the method then returns early.
                IshItemCollection ishCollection = IshHandler.ReadIshItems(headersToRead, ProgressIndicator);
                PbaObject codeplug = new PbaObject();
                codeplug.SetCodeplug(ishCollection);

                // A pbaToWrite without the block is left unchanged and no exception is raised.
                if (!CodeplugParseHelper.IsPINPSWBlockExist(pbaToWrite))
                {
                    TraceLogger.Instance.WriteVerbose("UpdatePINPasswordBeforeWrite check the block fail, it looks be a differcial Write path");
                    return;
                }

                //read the new PSWD.
                //Receive the original PINPSW string, and XXXXXXXX always is AES256 format.
                // Do decription before update the ENC Flag, that need the parameter from pda.
                string orignalPswd = CodeplugParseHelper.ReadEncryptPassword(pbaToWrite);

                //set the new ediotr Encrypt Flag
                if (CodeplugParseHelper.ReadEncryptPasswordFlag(codeplug))
                {
                    //no update the flag since it is the old one. 
                    //if the codeplug is a new one, the firmware will not support the new encription,
                    //and the new secrity access key will be dangours, the firmware will not work well.
                    if (!IsFirmwareSupport_ESN_Encryption_Decryption())
                    {
                        // Only logged; the ESN re-encryption below still runs on such a radio.
                        TraceLogger.Instance.WriteError("New Security Partition with the old firmware, THIS IS A INVALID RADIO.");
                    }

                    // Decrypts with the default key and then encrypts with the ESN, so the stored
                    // value moves from default-key form to ESN form.
                    string newPswd = authAES.AESCryptography.AESEncrypt(
                        authAES.AESCryptography.AESDecryptWithDefKey(orignalPswd),
                        (ExtendedDeviceInfo as AstroDeviceInfo).ESN);
                    CodeplugParseHelper.WriteEncryptPassword(pbaToWrite, newPswd);

                }
                else
                {
                    string targetUsrPswd = string.Empty;
                    string targetAdmPswd = string.Empty;
                    /// if   orignalPswd == "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000"
                    /// that means the value is No PIN/Password
                    if (orignalPswd != "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000")
                    {
                        string AESPlain = authAES.AESCryptography.AESDecryptWithDefKey(orignalPswd);
                        // The first four characters become the user password and the rest the
                        // admin password. For example, 10 characters split into 4 and 6, while 4
                        // or fewer all go to the user part and the admin part stays empty.
                        if (AESPlain.Length > 4)
                        {
                            targetUsrPswd = AESPlain.Substring(0, 4);
                            targetAdmPswd = AESPlain.Substring(4);
                        }
                        else
                        {
                            targetUsrPswd = AESPlain;
                        }
                        CodeplugParseHelper.WriteClearPassword(pbaToWrite, targetUsrPswd, targetAdmPswd);
                    }

                }
            }
            catch (Exception ex)
            {
                TraceLogger.Instance.WriteError("UpdatePINPasswordBeforeWrite failed with: {0}", ex.Message);
                // Rethrown unchanged after logging, preserving the original exception type.
                throw;
            }
        }

        /// <summary>
        /// This method validates the codeplug version present in  write pba object with the 
        /// codeplug version present radio.
        /// This is performed only for non-restore jobs.(i.e if the pba is R21 and radio is R20) (R are RCN).
        /// R22 is not allowed to write to a R21 radio but vice versa is allowed.
        /// </summary>
        /// <param name="writePBA">Pba Object to be written into radio</param>
        protected void ValidateCodeplugVersion(PbaObject writePBA)
        {
            // Compares the two-digit numbers at character positions 1–2 and 4–5 of both version
            // strings and rejects a file older than the radio. For example, radio 21/05 with file
            // 21/03 throws, 21/05 with 21/05 passes, and 20/09 with 22/00 passes because the major
            // number wins.
            string writePBAVersion = writePBA.CodeplugData.CPVersion;

            // This validation is skipped for restore jobs.
            // Skip for OBSL Jobs.
            if (!writePBA.IsRetoreJob && (writePBAVersion.StartsWith("R", StringComparison.Ordinal)))
            {
                // The radio's version is assumed to have the same layout; Substring or
                // Convert.ToInt16 throw if either string is too short or the characters aren't
                // decimal digits.
                string radioCodePlugVersion = IOController.QueryCodeplugVersion();
                int radioVersionMajor = System.Convert.ToInt16(radioCodePlugVersion.Substring(1, 2), 10);
                int writePBAVersionMajor = System.Convert.ToInt16(writePBAVersion.Substring(1, 2), 10);

                int radioVersionMinor = System.Convert.ToInt16(radioCodePlugVersion.Substring(4, 2), 10);
                int writePBAVersionMinor = System.Convert.ToInt16(writePBAVersion.Substring(4, 2), 10);

                if (writePBAVersionMajor < radioVersionMajor)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.UploadOlderCpsFileInNewCpsNotAllowed);
                }
                else if ((writePBAVersionMajor == radioVersionMajor) && (writePBAVersionMinor < radioVersionMinor))
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.UploadOlderCpsFileInNewCpsNotAllowed);
                }
            }
        }

        /// <summary>
        /// This method validates the codeplug passed with JALLARIA against the codeplug which currently present on the radio
        /// </summary>
        /// <param name="pbaObject">PbaObject object</param>
        protected void WriteValidation(PbaObject pbaObject)
        {
            // Reads only the ISH items named by the validation fields, strips their trailing
            // checksum bytes, and compares them with the expected values. Info checks run
            // afterwards against a fresh identity read.
            IEnumerable<IshHeader> headersToRead = Validator.GetValidateItemsToRead(pbaObject.ValidationFields);
            if (headersToRead != null && headersToRead.Any())
            {
                // Goes through the virtual ReadIshItems, so a derived override decides how the
                // items are fetched.
                IshItemCollection ishItemCollection = ReadIshItems(headersToRead);
                ishItemCollection = RemoveChecksumBytes(ishItemCollection);
                Validator.ValidateFields(pbaObject.ValidationFields, ishItemCollection);
            }
            if (pbaObject.ValidationInfos != null && pbaObject.ValidationInfos.Count > 0)
            {
                // Calls ReadExtendedDeviceInfo directly instead of the property, so the radio is
                // always queried again and the cached ExtendedDeviceInfo is replaced.
                Validator.ValidateInfos(pbaObject.ValidationInfos, ReadExtendedDeviceInfo(), new VersionComparator());
            }
        }

        /// <summary>
        /// This is a wrapper function for calling the IShHandler read item menthod
        /// </summary>
        /// <param name="ishHeaders">IshHeader object</param>
        /// <returns>Ish item collection read from the radio</returns>
        protected virtual IshItemCollection ReadIshItems(IEnumerable<IshHeader> ishHeaders)
        {
            // Passes no progress indicator, unlike the direct IshHandler calls in the password and
            // MAC helpers.
            return IshHandler.ReadIshItems(ishHeaders, null);
        }

        /// <summary>
        /// API to remove the checksum bytes from the given ISh
        /// </summary>
        /// <param name="ishCollection"></param>
        /// <returns>IshItemCollection after removing the checksum</returns>
        private IshItemCollection RemoveChecksumBytes(IshItemCollection ishCollection)
        {
            // Builds a new collection with the last two bytes of each item removed; for example,
            // 10 data bytes become 8. Items of two bytes or fewer are left out entirely, so they
            // never reach validation.
            IshItemCollection itemCollection = new IshItemCollection();
            foreach (var ish in ishCollection)
            {
                IshItem ishItem = ish.Value;
                if (ishItem.Data.Length > 2)
                {
                    ishItem.Data = ishItem.Data.Take(ishItem.Data.Length - 2).ToArray();
                    itemCollection.Add(ish.Key, ishItem);
                }
            }
            return itemCollection;
        }

        /// <summary>
        /// Read Device info (non-extended radio information)
        /// </summary>
        /// <returns>Returns Radio parameter info as DeviceInfo Object</returns>
        public virtual DeviceInfo ReadDeviceInfo()
        {
            // Basic identity path: it doesn't touch the ExtendedDeviceInfo cache, and its
            // AstroRadioParams never carries the gateway value, so OtapConnectionType comes out as
            // Networked unless that value is filled some other way.
            DeviceInfo deviceInfo = new DeviceInfo() { Family = ProductFamily.Astro};
            AstroRadioParams basicRadioParams = ReadBasicRadioIdentity();
            ParseBasicInfo(deviceInfo, basicRadioParams);
            
            return (deviceInfo);
        }

        /// <summary>
        /// Read Device info (and extended radio information)
        /// </summary>
        /// <returns>Returns Radio parameter info including extended information as ExtendedDeviceInfo Object</returns>
        public ExtendedDeviceInfo ReadExtendedDeviceInfo()
        {
            // Both parse steps fill the same AstroDeviceInfo, which then becomes the cached value
            // returned by the ExtendedDeviceInfo property.
            AstroDeviceInfo deviceInfo = new AstroDeviceInfo() { Family = ProductFamily.Astro};
            // READ OEM RADIO PARAMS
            AstroRadioParams radioData = ReadExtendedRadioIdentity();

            ParseBasicInfo(deviceInfo, radioData);
            ParseExtendedInfo(deviceInfo, radioData);

            m_currExDeviceInfo = deviceInfo;

            return deviceInfo;
        }

        /// <summary>
        /// The body is empty, so calling it changes nothing.
        /// </summary>
        public void UpdateDigitalSignature(ExtendedDeviceInfo extendedDeviceInfo)
        {
        }

        #region Update Programming information
        /// <summary>
        /// Returns true without contacting the radio; derived classes may override it to report
        /// status.
        /// </summary>
        public virtual bool UpdateProgrammingStatus(ProgrammingStatus status, ushort sessionID)
        {
            return true;
        }
        #endregion
    }
}
