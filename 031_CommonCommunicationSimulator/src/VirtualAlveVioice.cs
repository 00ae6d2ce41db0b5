/*
 * Simulates a radio for the communication layer by serving a DeviceInfo and PbaObject taken from a
 * VirtualRadioProfile instead of real hardware. OpenSession records whether the operation writes.
 * Reads, writes and updates then block for a configured number of seconds while reporting progress
 * through the indicator handed to Init, and they return or replace the held PbaObject.
 * CloseSession, for writing sessions only, detaches the device from VirtualDeviceDetector and
 * attaches it again with the current data, so listeners see a reconnect. ReadDevice may swap in a
 * filtered partition list, which the next Init puts back unless the PbaObject has been replaced in
 * between; many operations with no simulated behavior throw NotImplementedException.
 */
using Force.DeepCloner;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using static Pritatro.Common.Communication.Pba.RadioImage;
using Pritatro.Common.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace Common.Communication.Simulator
{
    public class VirtualAlveVioice : IAlveVioice, IObservable
    {
        #region Members
        /// <summary>
        /// Serial number that, when found among a written PBA's ValidationInfos, makes WriteDevice
        /// dump that PBA's FileSetList to a temp XML file.
        /// </summary>
        private static readonly string radioSerialNumberForWriteOpearationEvaluation = "BTSTEST000";
        /// <summary>
        /// Profile this simulator was built from; CloseSession passes it to DetachDevice so
        /// listeners drop exactly this device before it is reattached.
        /// </summary>
        private readonly VirtualRadioProfile vrProf;
        /// <summary>
        /// Set by OpenSession for any operation other than Deploy, Read or None; CloseSession runs
        /// the detach/reattach cycle only when this is true.
        /// </summary>
        private bool isWriting;
        /// <summary>
        /// Simulated durations in seconds, since UpdateProcess sleeps one second per unit; defaults
        /// come from VRDefinitions and the four-argument constructor can replace them.
        /// </summary>
        private readonly int _virtualRadioReadTime = VRDefinitions.ReadTime;
        private readonly int _virtualRadioWriteTime = VRDefinitions.WriteTime;
        private readonly int _virtualRadioUpgradeTime = VRDefinitions.UpgradeTime;

        private PbaObject _pbaObject;

        /// <summary>
        /// Any assignment through this setter discards the partition list saved by ReadDevice, so a
        /// later Init will not restore it onto the new object.
        /// </summary>
        private PbaObject PbaObject
        {
            get
            {
                return _pbaObject;
            }
            set
            {
                _pbaObject = value;
                _originalPartitions = null;
            }
        }

        /// <summary>
        /// Unfiltered partition list of the held PBA, saved by ReadDevice when it filters block
        /// types; non-null only between such a read and the next Init or PBA replacement.
        /// </summary>
        private List<DataPartition> _originalPartitions = null;
        /// <summary>
        /// Init must run before any timed read, write or update, because UpdateProcess reports
        /// progress through this indicator.
        /// </summary>
        private IProgressIndicator progressIndicator;
        /// <summary>
        /// Operation passed to OpenSession; CloseSession checks it to choose the longer reattach
        /// delay.
        /// </summary>
        private RadioOperation operatingType;

        #endregion Members


        #region IAlveVioice implementation

        /// <summary>
        /// Deploy, Read and None count as non-writing, and every other operation marks the session
        /// as writing; the returned session ID is always 0.
        /// </summary>
        public ushort OpenSession(RadioOperation operationType, SessionParameter sessionParameter)
        {
            if(operationType != RadioOperation.Deploy && operationType != RadioOperation.Read
                && operationType != RadioOperation.None)
                this.isWriting = true;
            else
                this.isWriting = false;

            operatingType = operationType;
            return 0;
        }

        public void CloseSession(bool pendingDeploy)
        {
            // Only writing sessions simulate the radio dropping off and reconnecting; other
            // sessions close without raising any event.
            if (this.isWriting)
            {
                // Raises deviceDetached with this profile so listeners drop the old connection
                // before the reattach below.
                VirtualDeviceDetector.Instance().DetachDevice(vrProf);

                // Every writing session waits 2 s before reattaching; Relock, ReadUpdate and
                // FlashUpdate wait a further 8 s, 10 s in total.
                System.Threading.Thread.Sleep(2000);
                if (operatingType == RadioOperation.Relock || operatingType == RadioOperation.ReadUpdate || operatingType==RadioOperation.FlashUpdate)
                {
                    Thread.Sleep(8000);
                    // Reattaches with the current DeviceInfo and PbaObject, so the new profile
                    // carries what was written; forceAttach bypasses the OTAP/RRP filter and
                    // keepRadioID keeps the existing RadioID.
                    VirtualDeviceDetector.Instance().AttachDevice(new KeyValuePair<DeviceInfo, PbaObject>(
                        DeviceInfo, PbaObject), true,true);
                }
                else
                {
                    // Without keepRadioID the detector assigns a fresh identifier from its
                    // counter, e.g. VR_5 if the counter stands at 5, so the reattached radio shows
                    // up under a new ID.
                    VirtualDeviceDetector.Instance().AttachDevice(new KeyValuePair<DeviceInfo, PbaObject>(
                        DeviceInfo, PbaObject), true);
                }
            }   
       }

        public DeviceInfo DeviceInfo { get; set; }
        public ExtendedDeviceInfo ExtendedDeviceInfo { get; set; }
        public bool DifferentialWriteCapableRadio { get; set; }
 
        public bool Active { get; set; }

        public bool UpdateProgrammingStatus(ProgrammingStatus status, ushort sessionID)
        {
            return true;
        }

        public void FreeDeviceStatuse(bool closeConnectWithError)
        {
        }

        /// <summary>
        /// Reads and writes go straight to DeviceInfo, which is the same object as the profile's
        /// device key, so state changes are visible through the profile too.
        /// </summary>
        public RadioState radioState
        {
            get { return this.DeviceInfo.RadioState; }
            set { this.DeviceInfo.RadioState = value; }
        }

        public void Prefetch()
        {
        }

        public bool WaitForReady(int timeout)
        {
            return true;
        }

        /// <summary>
        /// Restores the partition list that ReadDevice filtered, so the next operation starts from
        /// the full PBA; the device info and operation arguments are not used.
        /// </summary>
        public void Init(DeviceInfo deviceInfo, RadioOperation operation, IProgressIndicator progressIndicator)
        {
            this.progressIndicator = progressIndicator;
            if (_originalPartitions != null)
            {
                this.PbaObject.CodeplugData.DataPartitions = _originalPartitions;
                _originalPartitions = null;
            }
        }

        /// <summary>
        /// Returns a deep copy made by DeepCloner, so callers cannot alter the simulator's own
        /// DeviceInfo.
        /// </summary>
        public DeviceInfo ReadDeviceInfo()
        {
            return this.DeviceInfo.DeepClone();
        }

        public ExtendedDeviceInfo ReadExtendedDeviceInfo()
        {
            // The as cast yields null when the stored DeviceInfo is not an ExtendedDeviceInfo; the
            // ExtendedDeviceInfo property is not consulted.
            return ReadDeviceInfo() as ExtendedDeviceInfo;
        }

        /// <summary>
        /// Returns the held PbaObject itself rather than a copy, after the simulated read delay;
        /// referencePba is not used.
        /// </summary>
        public PbaObject ReadDevice(PbaObject referencePba, List<UInt16> skippedIshTypes = null)
        {
            if (skippedIshTypes != null && skippedIshTypes.Any())
            {
                // Saves the unfiltered list so the next Init can put it back; until then the held
                // PBA stays filtered for every caller.
                _originalPartitions = this.PbaObject.CodeplugData.DataPartitions;
                this.PbaObject.CodeplugData.DataPartitions = FilterIshTypes(this.PbaObject.CodeplugData.DataPartitions,
                                                                            skippedIshTypes);
            }

            UpdateProcess(_virtualRadioReadTime);
            return this.PbaObject;
        }

        /// <summary>
        /// Builds a new PBA that mirrors every partition of the held one but keeps only blocks
        /// matching a requested header by both IshID and IshType; a partition with no match is
        /// still added with an empty block list. Returns null, without any delay, when the list is
        /// null or empty.
        /// </summary>
        public PbaObject ReadBlocks<T>(ICollection<T> blockList)
        {
            if (blockList != null && blockList.Any())
            {
                var convertedBlocks = new List<IshHeader>(blockList.Count);

                try
                {
                    foreach (var block in blockList)
                    {
                        // Boxing lets a generic T be cast to IshHeader; any other element type
                        // ends in InvalidCastException, which is rethrown as a NotImplemented
                        // GeneralException.
                        object boxedBlock = block;
                        convertedBlocks.Add((IshHeader) boxedBlock);
                    }
                }
                catch (InvalidCastException ex)
                {
                    throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.NotImplemented, ex);
                }

                var pba = new PbaObject();
                foreach (var sourcePartition in this.PbaObject.CodeplugData.DataPartitions)
                {
                    var partition = new DataPartition
                        {
                            PartitionID = sourcePartition.PartitionID,
                            PartitionName = sourcePartition.PartitionName,
                            DataBlocks = new List<DataBlock>(),
                        };

                    foreach (var sourceDataBlock in sourcePartition.DataBlocks)
                    {
                        foreach (var ish in convertedBlocks)
                        {
                            // Example: a requested header with ID 7 and type 2 selects a source
                            // block with BlockID 7 and BlockType 2 but not one with ID 7 and type
                            // 3; break stops after the first match, so a block is added once even
                            // if requested twice.
                            if (ish.IshID == sourceDataBlock.BlockID && ish.IshType == sourceDataBlock.BlockType)
                            {
                                // Adds the source block object itself, so the returned PBA shares
                                // its blocks with the held one.
                                partition.DataBlocks.Add(sourceDataBlock);
                                break;
                            }
                        }
                    }

                    pba.CodeplugData.DataPartitions.Add(partition);
                }
                UpdateProcess(_virtualRadioReadTime);
                return pba;
            }
            return null;
        }

        /// <summary>
        /// Waits the write time first, then makes writePBA the held PBA; the returned object is
        /// writePBA itself after the changes below, and pcrNewPassword is not used.
        /// </summary>
        public PbaObject WriteDevice(PbaObject writePBA, string pcrNewPassword)
        {
            UpdateProcess(_virtualRadioWriteTime);

            // Captured before the assignment below, which replaces the held PBA and drops any
            // saved partition list.
            var langPackPba = PbaObject.LanguagePackData;
            this.PbaObject = writePBA;
            // Clears ValidationFields on the object the caller passed in, since it is now the held
            // PBA.
            PbaObject.ValidationFields.Clear();

            // A write without language packs (null data, null list or zero packs) keeps the packs
            // the simulated radio already had.
            if (writePBA.LanguagePackData == null ||
                writePBA.LanguagePackData.LanguagePacks == null ||
                writePBA.LanguagePackData.LanguagePacks.Count <= 0)
                PbaObject.LanguagePackData = langPackPba;

            // Only a PBA whose SerialNumber validation info equals the evaluation constant
            // triggers the file dump.
            if(PbaObject.ValidationInfos.Any(v=>v.ID == "SerialNumber" && v.Value==radioSerialNumberForWriteOpearationEvaluation))
                SerializeFileSetList(PbaObject);
            return this.PbaObject;
        }
        private void SerializeFileSetList(PbaObject pba)
        {
            var serializer = new XmlSerializer(typeof(List<FileSet>));
            using (var writer = new System.IO.StringWriter())
            {
                serializer.Serialize(writer, pba.FileSetList);
                // Target is the system temp folder plus
                // CommonCommunicationData\FileSet\fileSet.xml; CreateDirectory does nothing when
                // the folders exist, and WriteAllText overwrites an earlier dump.
                var temppath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CommonCommunicationData", "FileSet");
                System.IO.Directory.CreateDirectory(temppath);
                System.IO.File.WriteAllText(System.IO.Path.Combine(temppath, "fileSet.xml"), writer.ToString());
            }
        }
        public void ForceWriteDevice(PbaObject writePBA)
        {        
        }

        public void DepotForceWriteDevice(PbaObject writePBA)
        {
            throw new NotImplementedException();
        }

        public void UpdateSerialNumber(string serialNumber)
        {
            throw new NotImplementedException();
        }
        public void CBIProgramme()
        {
            throw new NotImplementedException();
        }

        public void DeviceControl(DeviceControlInputParams inputParams, ref DeviceControlOutputParams outputParams)
        {
            throw new NotImplementedException();
        }

        public byte[] ReadUnkillChallengeValue()
        {
            throw new NotImplementedException();
        }

        public void UnkillRadio(byte[] authenticationValue)
        {
            throw new NotImplementedException();
        }

        public void InitDeviceParams()
        {
        }

        public LanguagePackData ReadLanguagePacksInfo()
        {
            throw new NotImplementedException();
        }

        public List<FileItem> ReadFilesListInDir(FileItem dir)
        {
            throw new NotImplementedException();
        }

        public FileItem ReadFile(FileItem file)
        {
            throw new NotImplementedException();
        }

        public void WriteFile(FileItem file)
        {
            throw new NotImplementedException();
        }

        public void DeleteFile(FileItem file)
        {
            throw new NotImplementedException();
        }

        public long GetFileOrDirSize(FileItem fileOrDir)
        {
            throw new NotImplementedException();
        }

        public void WriteLanguagePacks(LanguagePackData languagePackData)
        {
            throw new NotImplementedException();
        }

        public void DeleteLanguagePacks(LanguagePackData languagePackData)
        {
            throw new NotImplementedException();
        }

        public void UpgradeFlashStrap(PbaObject pbaObject)
        {
            throw new NotImplementedException();
        }

        public void EraseRadio(List<string> sections)
        {
            throw new NotImplementedException();
        }

        public void EraseRadioFromTo(uint startAddress, uint size)
        {
            throw new NotImplementedException();
        }

        public void UpgradeFDT(string destModel, string destCPVersion, string serialNumber)
        {
            throw new NotImplementedException();
        }

        public UpdateDeviceData ReadImage(UpdateDeviceData updateData)
        {
            throw new NotImplementedException();
        }

        public MemoryImage ReadImageByAddress(uint startAddress, uint size)
        {
            throw new NotImplementedException();
        }

        public void WriteImage(MemoryImage image)
        {
            throw new NotImplementedException();
        }

        public void SwitchRadioMode(DeviceMode mode)
        {
            throw new NotImplementedException();
        }

        public void UpdateRadioDisplay()
        {
            throw new NotImplementedException();
        }

        public void UpdateDevice(PbaObject updatePBA, bool hostedDepotOperation)
        {
            // Waits the upgrade time and then replaces the held PBA, which discards any saved
            // partition list; hostedDepotOperation is not used.
            UpdateProcess(_virtualRadioUpgradeTime);
            PbaObject = updatePBA;
        }

        public void PreUpdateDevice(PbaObject updatePBA, bool hostedDepotOperation)
        {
            throw new NotImplementedException();
        }

        public bool WriteRamdownloader(string filePath)
        {
            throw new NotImplementedException();
        }
        #region FPGA update IHAL -- is not implemented
        public void SendFPGAErase(UpdateFileType fileType)
        {
            throw new NotImplementedException();
        }

        public void SendFPGAReset(UpdateFileType fileType)
        {
            throw new NotImplementedException();
        }
        #endregion


        public void EnableFeature(string fwVersion, string serialNumber, string xmlHashInput, List<byte[]> featureCodeIDs)
        {
        }

        public void EnableFeatures(FileItem capabilityFile)
        {
        }

        public string ReadHashInputAndValidate(PbaObject pbaObject, System.Collections.Generic.List<DataBlockItem> blockList)
        {
            return "";
        }
        #endregion

        #region Implement IObservable because of SingletonLog

        public void Register(IObserver anObserver)
        {
            throw new NotImplementedException();
        }

        public void UnRegister(IObserver anObserver)
        {
            throw new NotImplementedException();
        }

        public void SendUpdateIMEType(byte ime)
        {
            throw new NotImplementedException();
        }

        public void SendUpdateDateCode(byte[] datecode, ushort source)
        {
            throw new NotImplementedException();
        }
        #endregion 

        #region TTS language pack IHAL
        public LanguagePackData ReadTTSLanguagePacksInfo()
        {
            throw new NotImplementedException();
        }

        public void WriteTTSLanguagePacks(LanguagePackData languagePackData)
        {
            throw new NotImplementedException();
        }

        public void DeleteTTSLanguagePacks(LanguagePackData languagePackData)
        {
            throw new NotImplementedException();
        }

        #endregion

        public void WaitForCancelReading()
        {
            throw new NotImplementedException();
        }

        public PasswordStatus ValidateLocalPassword(string password)
        {
            throw new NotImplementedException();
        }

        public void UpdateMACAddress(byte[] macAddress)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes DeviceInfo and PbaObject from the profile's Device pair by reference, marks the
        /// radio Valid and copies the profile's RadioID into DeviceInfo; the profile is cast with
        /// as, so it must be a VirtualRadioProfile for the lines below to work.
        /// </summary>
        public VirtualAlveVioice(IRadioProfile radioProf)
        {
            this.vrProf = radioProf as VirtualRadioProfile;
            DeviceInfo = vrProf.Device.Key;

            this.PbaObject = vrProf.Device.Value;

            this.radioState = RadioState.Valid;

            DeviceInfo.RadioID = vrProf.RadioID;
        }


        //simulate the radio read/write/upgrade time
        public VirtualAlveVioice(IRadioProfile radioProf, int readTime, int writeTime, int upgradeTime)
            : this(radioProf)
        {
            // Readonly fields may still be assigned here because construction is not finished;
            // these values replace the VRDefinitions defaults set before the chained constructor
            // ran.
            _virtualRadioReadTime = readTime;
            _virtualRadioWriteTime = writeTime;
            _virtualRadioUpgradeTime = upgradeTime;
        }
        /// <summary>
        /// Simulates a blocking operation of timer seconds: each step sleeps one second and then
        /// reports the fraction done before that step, and a final report gives 1. Example: timer 4
        /// reports 0, 0.25, 0.5 and 0.75 after successive seconds, then 1. A zero or negative timer
        /// returns at once with no report.
        /// </summary>
        private void UpdateProcess(int timer)
        {
            if (timer > 0)
            {
                // totalTime keeps the starting value because the loop counts timer down to zero.
                var totalTime = timer;
                for (; timer > 0; timer--)
                {
                    Thread.Sleep(1000);
                    progressIndicator.UpdateProgress((double)(totalTime - timer) / totalTime);
                }
                progressIndicator.UpdateProgress(1);
            }

        }
        public void SynPrepareDevice()
        {
            throw new NotImplementedException();
        }

        public byte QueryRadioUpdateStatus()
        {
            return 0;
        }

        public void FactoryReset()
        {
            throw new NotImplementedException();
        }

        public void ReadRadioParameters(RadioParameterPairs paramPairs)
        {
            throw new NotImplementedException();
        }

        public void EnrollBaseCertificate(int timeout)
        {
            throw new NotImplementedException();
        }

        public void EnrollAllCertificate(string ssid, string password, byte securityType, string firstNTPServer,
                                         string secondNTPServer, int timeout)
        {
            throw new NotImplementedException();
        }

        public void EnrollWiFiCertificate(string ssid, string password, byte securityType, string firstNTPServer,
                                          string secondNTPServer, int timeout)
        {
            throw new NotImplementedException();
        }

        public byte[] ReadCMFESN()
        {
            throw new NotImplementedException();
        }

        public void EraseCertificateCN()
        {
            throw new NotImplementedException();
        }

        public void ConnectToWiFiAccessPoint(string ssid, string password, byte securityType)
        {
            throw new NotImplementedException();
        }

        public bool SetFWDLConfig(ushort tg, string version)
        {
            throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.NotSupported);
        }

        /// <summary>
        /// Returns new DataPartition objects with the same ID and name and only the blocks whose
        /// BlockType is not in types; every partition is kept even if all its blocks are removed,
        /// and the input list is left unchanged. Example: types {3} applied to blocks of types 1,
        /// 3, 3 and 5 keeps the blocks of types 1 and 5.
        /// </summary>
        private static List<DataPartition> FilterIshTypes(List<DataPartition> partitions, List<UInt16> types)
        {
            var filterPartitions = new List<DataPartition>();
            foreach (var partition in partitions)
            {
                var filteredBlocks = partition.DataBlocks.Where(block => !types.Any(type => type == block.BlockType))
                                              .ToList();
                var filteredPartition = new DataPartition
                    {
                        PartitionID = partition.PartitionID,
                        PartitionName = partition.PartitionName,
                        DataBlocks = filteredBlocks,
                    };
                filterPartitions.Add(filteredPartition);
            }
            return filterPartitions;
        }
    }
}
