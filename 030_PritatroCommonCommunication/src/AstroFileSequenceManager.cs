/*
 * Reads, writes and upgrades radios through file transfers: codeplug data moves as a serialized
 * partition file, firmware components and BBF images come from an upgrade package, and language
 * packs are synchronized in the LANGUAGE directory. Derived managers supply the device write; this
 * base class builds the IO controllers in its constructor, and every later call goes through them.
 * UpdateDevice drives an upgrade: it writes the codeplug, then flashes components or a BBF image,
 * then writes language packs. The upgrade file and the firmware-updated flag are instance state,
 * so FlashRadioFileSystem and ValidateUpdate depend on an earlier UpdateDevice call having set
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using authAES;
using Pritatro.Common.Communication.CommonFile;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.IshHandler;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.Rcmp.XcmpComponentRead;
using Pritatro.Common.CustomException;
using Pritatro.Common.Parameters;
using CommonCommunicationError;

namespace Pritatro.Common.Communication
{
	public abstract class AstroFileSequenceManager : AstroSequenceManager, ILanguagePackSupport
	{
		/// <summary>
		/// Progress step for the component being flashed. It is a double so currentStep /
		/// totalStepOperations gives a fraction; the progress lambdas read the field when they run,
		/// so they see its latest value.
		/// </summary>
		private double currentStep;

		/// <summary>
		/// Number of images in the upgrade plus two, used to split the overall progress range
		/// evenly between steps.
		/// </summary>
		private int totalStepOperations;

		/// <summary>
		/// Flash controller. It is only created for an OTAP executor paired with an OTAP manager on
		/// a RadioUpgrade operation, and only the firmware flashing path uses it.
		/// </summary>
		private readonly IOControllerFlash IOControllerFlsh;

		/// <summary>
		/// Set once an application component is flashed. It decides whether the active partition is
		/// copied and whether ValidateUpdate sends its update control command.
		/// </summary>
		private bool _bFirmwareUpdated;

		/// <summary>
		/// Upgrade package opened by UpdateDevice. UpdateDevice clears it in the firmware branch's
		/// finally block, so the package is only valid during that call.
		/// </summary>
		private FlashportUpgradeFile upgradeFile;

		/// <summary>
		/// Exposes the same session parameters that ReadDevice checks to choose between a managed
		/// read and a plain read.
		/// </summary>
		public SessionParameter SessionParam { get => m_SessionParameter; set => m_SessionParameter = value; }

		/// <summary>
		/// UpdateDevice calls this with session 0 and a null password to write the codeplug part of
		/// an upgrade before any images are flashed.
		/// </summary>
		protected abstract PbaObject WriteDeviceFlash(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation);

		//
		// Summary:
		//     Writes the device.
		//
		// Parameters:
		//   writePBA:
		//     Pba to be written to the radio.
		//
		//   sessionID:
		//     SessionID.
		//
		//   pcrNewPassword:
		//     String.Emtpy to keep the same, null to erase, and a password does what it says.
		//
		//   hostedDepotOperation:
		//     If the device should be programmed with a serial number
		//
		// Returns:
		//     Pba of radio after programming.
		public abstract override PbaObject WriteDevice(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation);

		public AstroFileSequenceManager(IMessageExecutor rcmpWrapper, SessionParameter sessionParameter, RadioOperation operation)
			: base(rcmpWrapper, sessionParameter)
		{
			// Transport packet size handed to every IO handler created below, so it must be set
			// before they are constructed.
			m_MaxTransportPacketSize = 1368;
			// The flash controller is built only when both the executor and this object are of the
			// OTAP types and the operation is RadioUpgrade; in every other case IOControllerFlsh
			// stays null.
			if (rcmpWrapper is AstroOtapRcmpMessageExecutor && this is AstroOtapFileSequenceManager)
			{
				if (operation == RadioOperation.RadioUpgrade)
				{
					IOControllerFlsh = new IOControllerFlash(rcmpWrapper, m_MaxTransportPacketSize);
				}
				else
				{
					m_MaxTransportPacketSize = 1368;
				}
			}
			// The ISH handler and the file IO controller are created for every operation, so
			// reads, writes and language pack work can always use them.
			IshHandler = new CommonIshHandler(rcmpWrapper, m_MaxTransportPacketSize);
			IOController = new IOController(rcmpWrapper, m_MaxTransportPacketSize, false);
		}

		/// <summary>
		/// True only when the radio rejected the last session command as an unsupported opcode and
		/// IOController reports that the retry is not supported. CloseSession uses this to resend a
		/// simpler session command.
		/// </summary>
		protected bool isPre7_14_5_FW(RcmpReplyResult ReplyResult)
		{
			return ((ReplyResult == RcmpReplyResult.OpCodeNotSupported) && (IOController.RetryDifferentialWriteNotSupported));
		}

		/// <summary>
		/// Ends a session. A read session is closed and read program mode is exited. A write
		/// session is closed with a flag value that depends on radio management mode and
		/// pendingDeploy, and then write program mode is exited. Any other operation does nothing.
		/// </summary>
		public override void CloseSession(ushort sessionID, RadioOperation operation, bool pendingDeploy)
		{
			ushort bitmap;
			ushort ap;
			if (operation == RadioOperation.Read)
			{
				if (IsRadioManagementOperation)
				{
					// In radio management mode the close first uses 1025. If the radio turns that
					// down as unsupported, it is resent as 1, the value a non-managed read always
					// uses.
					IOController.ComponentSession(1025, sessionID, out bitmap, out ap);
					if (isPre7_14_5_FW(IOController.SessionCommandReply.ReplyResult))
					{
						IOController.ComponentSession(1, sessionID, out bitmap, out ap);
					}
				}
				else
				{
					IOController.ComponentSession(1, sessionID, out bitmap, out ap);
				}
				ExitReadProgramMode();
			}
			else if (operation == RadioOperation.Write)
			{
				try
				{
					// Default flag 32. Radio management mode uses 1056, and if the radio rejects
					// 1056, the close falls back to 32.
					ushort session_Flags = 32;
					if (IsRadioManagementOperation)
					{
						session_Flags = 1056;
					}
					if (!pendingDeploy)
					{
						IOController.ComponentSession(session_Flags, sessionID, out bitmap, out ap);
						if ((IsRadioManagementOperation) && (isPre7_14_5_FW(IOController.SessionCommandReply.ReplyResult)))
						{
							IOController.ComponentSession(32, sessionID, out bitmap, out ap);
						}
					}
					else
					{
						IOController.ComponentSession(1, sessionID, out bitmap, out ap);
					}
					ExitWriteProgramMode();
				}
				catch (CommonException ex2)
				{
					if (((ex2.ErrorCode == 304) || (ex2.ErrorCode == 306)))
					{
						throw new CommonCommunicationException(CommonCommunicationErrorCode.IsesultCommunicationTimeout);
					}
					throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioSessionTerminated);
				}
				catch (Exception)
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.RadioSessionTerminated);
				}
			}
		}
        
		/// <summary>
		/// Serializes the PBA into a partition file and writes it to the radio as 1_2_1.cmp on
		/// storage 0, reporting progress from 0 to 1. It changes writePBA before serializing, so
		/// callers should pass a copy they can afford to lose.
		/// </summary>
		protected override void WriteRadioCodeplug(PbaObject writePBA, bool forceWrite, bool hostedDepotOperation, CodeplugCommFileHeader cplgHeader)
		{
			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(0.0, ProgressStatus.DataWriting);
			}
			// Unless the write is forced, partition 212 is dropped from the PBA so the radio's
			// copy of it is not overwritten.
			if (forceWrite == false)
			{
				writePBA.CodeplugData.DataPartitions.RemoveAll(x => x.PartitionID == 212);
			}

			// Passwords are re-prepared whenever the write is not forced, and also for hosted
			// depot writes. A forced write outside hosted depot sends them as they are.
			if ((forceWrite == false) || (hostedDepotOperation == true))
			{
				// The PIN, WiFi and external data modem passwords should only be changed on hosted depot operations
				UpdatePINPasswordBeforeWrite(writePBA);
				UpdateWiFiPasswordBeforeWrite(writePBA);
				UpdateExternalDataModemPasswordBeforeWrite(writePBA);
			}

			//If this is a hosted depot operation, the serial number should be updated too
			if (hostedDepotOperation == true)
			{
				UpdateMacAddressBeforeWrite(writePBA);
			}

			// Serialize partition file
			var cplgFile = new PartitionCommonFile(true);
			byte[] cplgData = cplgFile.Serialize(cplgHeader, writePBA);

			using (var writeStream = new MemoryStream())
			{
				writeStream.Write(cplgData, 0, cplgData.Length);
				IOController.FileWrite(0, "1_2_1.cmp", writeStream, ProgressIndicator, false);
			}
			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(1.0, ProgressStatus.DataWritingCompleted);
			}

		}

		/// <summary>
		/// Built once, on the first GetRadioProductName call, from both embedded XML resources.
		/// Lazy&lt;T&gt; with its default mode runs the factory only once even when threads race.
		/// </summary>
		private static readonly Lazy<Dictionary<Guid, string>> SupportedUuids = new Lazy<Dictionary<Guid, string>>(GetSupportedUuids);

		/// <summary>
		/// Adds each Uuid node's Value as a Guid key and its Description, or an empty string when
		/// it has none, as the value. Nodes with no Value attribute are skipped, and a key already
		/// present keeps its first description. new Guid(string) throws FormatException on a
		/// malformed value.
		/// </summary>
		private static void LoadUuidsFromXmlResource(Dictionary<Guid, string> target, string xmlResourceName)
		{
			var streamResource = Assembly.GetExecutingAssembly().GetManifestResourceStream(xmlResourceName);
			using (streamResource)
			{
				var doc = new XmlDocument();
				doc.Load(streamResource);
				var list = doc.SelectNodes("CpsSequenceManagerData/SupportedUuidList/Uuid");
				if (list == null) return;
				foreach (XmlNode radioType in list)
				{
					var radioValue = radioType.Attributes["Value"];
					var description = radioType.Attributes["Description"];
					if (radioValue != null)
					{
						var descriptionValue = string.Empty;
						if (description != null)
						{
							descriptionValue = description.Value;
						}
						if (!target.ContainsKey(new Guid(radioValue.Value)))
							target.Add(new Guid(radioValue.Value), descriptionValue);
					}
				}
			}
		}

		/// <summary>
		/// The main CPS resource is loaded before the Vertex resource, so when the same UUID
		/// appears in both, the description from the main CPS resource wins.
		/// </summary>
		private static Dictionary<Guid, string> GetSupportedUuids()
		{
			var model = new Dictionary<Guid, string>();

			const string cpsSmDataXmlResName = "Pritatro.Common.Communication.CpsSequenceManagerData.xml";
			const string cpsVertexSmDataXmlResName = "Pritatro.Common.Communication.CpsVertexSequenceManagerData.xml";

			LoadUuidsFromXmlResource(model, cpsSmDataXmlResName);
			LoadUuidsFromXmlResource(model, cpsVertexSmDataXmlResName);

			return model;
		}

		/// <summary>
		/// Looks up the radio's queried UUID in the supported list and returns its description, or
		/// an empty string if it is not found. The result is also empty when the description in the
		/// XML is empty. new Guid(byte[]) needs exactly 16 bytes and throws otherwise.
		/// </summary>
		internal string GetRadioProductName()
		{
			byte[] radioUUID = IOController.QueryRadioUUID();
			var TRBOUUID = new Guid(radioUUID);

			foreach (var radioType in SupportedUuids.Value)
			{
				if (radioType.Key == TRBOUUID)
				{
					return radioType.Value;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Reads the requested items through IOController and discards the version string that
		/// comes back with them.
		/// </summary>
		protected override IshItemCollection ReadIshItems(IEnumerable<IshHeader> ishHeaders)
		{
			string versionString;
			var ishItemCollection = IOController.ReadItemsByIshHeaders(ishHeaders, out versionString);

			return ishItemCollection;
		}

		/// <summary>
		/// When the PBA's encrypt flag is set and a PIN password block exists, the stored password
		/// is decrypted with the radio's ESN and re-encrypted with the default key, and the result
		/// is written back into the same PBA. A set flag with no PIN block is only logged. Any
		/// exception is logged and rethrown.
		/// </summary>
		protected void UpdatePINPasswordAfterRead(PbaObject pbaForRead)
		{
			try
			{
				// AES encrypt the PIN password
				string encryptPassword = CodeplugParseHelper.ReadEncryptPassword(pbaForRead);
				if (CodeplugParseHelper.ReadEncryptPasswordFlag(pbaForRead))
				{
					if (CodeplugParseHelper.IsPINPSWBlockExist(pbaForRead))
					{
						// Unsupported firmware is logged as an error, but the conversion still
						// runs.
						if (!IsFirmwareSupport_ESN_Encryption_Decryption())
						{
							TraceLogger.Instance.WriteError("New Security Partition with the old firmware, THIS IS A INVALID RADIO.");
						}

						string pinPassword = AESCryptography.AESEncryptWithDefKey(AESCryptography.AESDecrypt(encryptPassword, (ExtendedDeviceInfo as AstroDeviceInfo).ESN));

						CodeplugParseHelper.WriteEncryptPassword(pbaForRead, pinPassword);
					}
					else
					{
						TraceLogger.Instance.WriteError("Communication_SequenceManager_Astro_Invalid_Encryption_Password_Flag, should fail the job!!");
					}
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Instance.WriteError("UpdatePINPasswordAfterRead failed with: {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Reads the full codeplug as a partition file, sets its codeplug version, converts the
		/// passwords for host use and stamps the session ID. referencePba is not used.
		/// </summary>
		private PbaObject ReadDeviceEX(PbaObject referencePba, ushort sessionID)
		{
			// Check if progress indicator is set and update values
			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(0.0, ProgressStatus.DataReading);
			}
			// Query current CP Version
			string cpVersion = IOController.QueryCodeplugVersion();

			uint fileSize;
			string firmwareVersionPrefix;
			// Component 2 produces the file name 1_2_1.cmp, the same name WriteRadioCodeplug
			// writes.
			UInt16 componentId = 2;
			// Read component remote file with details (type, size and firmware)
			IOController.ReadComponentFile(ComponentType.Remote, componentId, out fileSize, out firmwareVersionPrefix);

			string fileNameTemp = @"1" + "_" + componentId + "_" + "1" + ".cmp";
			// The firmware prefix comes back padded with nulls. Once they are trimmed, a non-empty
			// prefix means the file is opened by an absolute path ("/1_2_1.cmp"), and an empty one
			// means by the bare name.
			firmwareVersionPrefix = firmwareVersionPrefix.Trim('\0');
			string fileFullPath = string.IsNullOrEmpty(firmwareVersionPrefix) ? fileNameTemp : @"/" + fileNameTemp;

            ushort storageID = 0;
			byte[] partitionData = null;
			// Read partition file
			using (var readStream = IOController.FileRead(storageID, fileFullPath, ProgressIndicator))
			{
				partitionData = readStream.ToArray();
			}

			// Deserialize file
			var cplgFile = new PartitionCommonFile(true);
            var codeplugCommon = cplgFile.Deserialize(partitionData);
            
			// Set codeplug version
			char[] trimChars = {'\0', ' ', '\r', '\n'};
			codeplugCommon.CodeplugData.CPVersion = cpVersion.TrimEnd(trimChars);

			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(1.0, ProgressStatus.DataReadingCompleted);
			}

			// Password conversion runs after the read progress reaches 1.0, so failures here come
			// after the progress bar shows the read as complete.
			UpdatePINPasswordAfterRead(codeplugCommon);
			UpdateWiFiPasswordAfterRead(codeplugCommon);
			UpdateExternalDataModemPasswordAfterRead(codeplugCommon);
            
			codeplugCommon.CodeplugData.ArchiveSessionID = sessionID;
			
			return codeplugCommon;
		}

		/// <summary>
		/// Archive session read: the plain device read plus the language pack listing, which is
		/// attached only when one is returned.
		/// </summary>
		protected PbaObject ManagedReadDevice(PbaObject referencePba, ushort sessionID)
		{
			PbaObject readPBA = new PbaObject();
			readPBA = ReadDeviceEX(referencePba, sessionID);

			LanguagePackData Language = ReadLanguagePacksInfo();
			if (Language != null)
			{
				readPBA.LanguagePackData = Language;
			}
			return readPBA;
		}

		/// <summary>
		/// Writes the BBF data of the current upgradeFile to the radio as update.bbf on storage 0.
		/// UpdateDevice's BBF branch sets upgradeFile before calling this.
		/// </summary>
		public void FlashRadioImageToFileSystem()
		{
			byte[] bbfData = upgradeFile.GetBBFFileData();
			using (var writeStream = new MemoryStream())
			{
				writeStream.Write(bbfData, 0, bbfData.Length);
				IOController.FileWrite(0, "update.bbf", writeStream, ProgressIndicator, false);
			}
			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(1.0, ProgressStatus.RadioImageFileWritingCompleted);
			}
		}

		/// <summary>
		/// Flashes the application, DSP, GPS and codeplug V3 components in that fixed order, each
		/// taken from the open upgrade package. A present image with no component name throws
		/// InvalidFlashComponentFilePath. Example: three images give totalStepOperations = 5; the
		/// first component flashed runs with currentStep 2.
		/// </summary>
		private void FlashRadioFileSystem(ExtendedDeviceInfo currDeviceInfo, PbaObject pbaObject, bool eraseFlash)
		{
			bool nextImage = true;
			totalStepOperations = pbaObject.UpdateData.MemoryImages.Count(mem => { return true; }) + 2; //+2 operations for apply update and copy operations
			currentStep = 1;

			if (pbaObject == null || currDeviceInfo == null)
			{
				throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.ParameterIsNull);
			}

			// Waits for the background erase, mapping its percentage onto the first step. With 5
			// steps, 50 percent gives 0.5 / 5 = 0.1 of overall progress.
			IOControllerFlsh.PollBackgroundEraser((progress) =>
			{
				if (ProgressIndicator != null)
				{
					ProgressIndicator.UpdateProgress((double)(progress / 100.0) / totalStepOperations, ProgressStatus.PDTFileSystemEraseInProgress);
				}
			});

			//Get the current active partition so we can copy it later
			byte activePartition = IOControllerFlsh.GetActivePartition(1);
			List<RadioImage> images = pbaObject.UpdateData.MemoryImages; //Save as list to simplify

			if (images.Any(p => p.FileType == RadioImage.UpdateFileType.AstroComApp))
			{
				// The application image is the only one that can pass true to FlashComponent, and
				// only when eraseFlash is false. Every later image passes false.
				nextImage = true;
				AstroMemoryImage appImage = (AstroMemoryImage)RadioImage.GetImageFromList(images, RadioImage.UpdateFileType.AstroComApp);

				string appComponent = String.Empty;
				if (!string.IsNullOrEmpty(appImage.ComponentName))
				{
					_bFirmwareUpdated = true;
					if (eraseFlash)
					{
						nextImage = false;
					}

					currentStep++;
					//Get the local path of this component
					upgradeFile.GetComponentData(appImage.ComponentName, out appComponent);

					IOControllerFlsh.FlashComponent(appComponent, nextImage, m_MaxTransportPacketSize, (progress) =>
					{
						if (ProgressIndicator != null)
						{
							// Overall progress is the component's own share plus the steps already
							// passed. Both terms are divided by totalStepOperations.
							ProgressIndicator.UpdateProgress((double)((progress / totalStepOperations) + (currentStep / totalStepOperations)), ProgressStatus.PDTFirmwareFlashInProgress);
						}
					});
				}
				else
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidFlashComponentFilePath);
				}
			}
			if (images.Any(p => p.FileType == RadioImage.UpdateFileType.AstroDsp))
			{
				nextImage = false;
				AstroMemoryImage dspImage = (AstroMemoryImage)RadioImage.GetImageFromList(images, RadioImage.UpdateFileType.AstroDsp);
				string dspComponent = String.Empty;
				if (!string.IsNullOrEmpty(dspImage.ComponentName))
				{
					currentStep++;
					//Get the local path of this component
					upgradeFile.GetComponentData(dspImage.ComponentName, out dspComponent);

					IOControllerFlsh.FlashComponent(dspComponent, nextImage, m_MaxTransportPacketSize, (progress) =>
					{
						if (ProgressIndicator != null)
						{
							ProgressIndicator.UpdateProgress((double)((progress / totalStepOperations) + (currentStep / totalStepOperations)), ProgressStatus.PDTDigitalSignalProcessingInProgress);
						}
					});
				}
				else
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidFlashComponentFilePath);
				}
			}
			if (images.Any(p => p.FileType == RadioImage.UpdateFileType.AstroGpsSat))
			{
				nextImage = false;
				AstroMemoryImage gpsImage = (AstroMemoryImage)RadioImage.GetImageFromList(images, RadioImage.UpdateFileType.AstroGpsSat);
				string gpsComponent = String.Empty;
				if (!string.IsNullOrEmpty(gpsImage.ComponentName))
				{
					currentStep++;
					//Get the local path of this component
					upgradeFile.GetComponentData(gpsImage.ComponentName, out gpsComponent);

					IOControllerFlsh.FlashComponent(gpsComponent, nextImage, m_MaxTransportPacketSize, (progress) =>
					{
						if (ProgressIndicator != null)
						{
							ProgressIndicator.UpdateProgress((double)((progress / totalStepOperations) + (currentStep / totalStepOperations)), ProgressStatus.PDTGlobalPositioningSystemProcessingInProgress);
						}
					});
				}
				else
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidFlashComponentFilePath);
				}
			}

			if (images.Any(p => p.FileType == RadioImage.UpdateFileType.AstroCodeplugV3))
			{
				nextImage = false; //Set this flag to false before we finish apply update task
				AstroMemoryImage cpImage = (AstroMemoryImage)RadioImage.GetImageFromList(images, RadioImage.UpdateFileType.AstroCodeplugV3);
				string cpComponent = String.Empty; //This variable will be the path where the component will be extracted to before we send it to the radio
				if (!string.IsNullOrEmpty(cpImage.ComponentName))
				{
					currentStep++;
					//Get the local path of this component
					upgradeFile.GetComponentData(cpImage.ComponentName, out cpComponent);

					IOControllerFlsh.FlashComponent(cpComponent, nextImage, m_MaxTransportPacketSize, (progress) =>
					{
						if (ProgressIndicator != null)
						{
							ProgressIndicator.UpdateProgress((double)((progress / totalStepOperations) + (currentStep / totalStepOperations)), ProgressStatus.PDTCodePlugFlashInProgress);
						}
					});
				}
				else
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidFlashComponentFilePath);
				}
			}

			// The copy from PDTA to PDTB only happens when an application component was flashed;
			// any result other than Ok throws CopyActiveToInactive.
			if (_bFirmwareUpdated == true)
			{
				if (IOControllerFlsh.CopyActiveToInactive("PDTA", "PDTB", activePartition) != SequenceManagerResult.Ok)
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.CopyActiveToInactive);
				}
			}
		}

		/// <summary>
		/// Sends update control command 5 only if an application component was flashed, and throws
		/// InvalidApplyUpdateResult unless the result is Ok.
		/// </summary>
		public void ValidateUpdate()
		{
			//Apply the update to all the partitions
			byte result = 0x00;
			if (_bFirmwareUpdated == true)
			{
				if (IOControllerFlsh.RadioUpdateControl(5, ref result) != SequenceManagerResult.Ok)
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidApplyUpdateResult);
				}
			}
		}

		/// <summary>
		/// Runs an upgrade job. It writes the codeplug from a copy of the PBA, flashes either the
		/// firmware components or a BBF image if images are present, and then writes the language
		/// packs if any are present. Progress uses the ranges 8–64 for firmware and 65–100 for
		/// language packs.
		/// </summary>
		public virtual void UpdateDevice(PbaObject pbaObject, ushort sessionId, bool hostedDepotOperation)
		{
			GeneralError.GeneralErrorHelper.CheckIfParameterIsNull(pbaObject, GeneralError.GeneralErrorCode.ParameterIsNull);

			ExtendedDeviceInfo currDeviceInfo = ExtendedDeviceInfo;

			// Create a copy of the PBA in order to skip updating/nulling data
			PbaObject writerPba = PbaObject.DeserializeFromBytes(pbaObject.SerializeToBytes(), false);
			// Write codeplug changes
			WriteDeviceFlash(writerPba, 0 /*Use Session 0 on Codeplug updates*/, null, hostedDepotOperation);

            // Update session id in current PBA
			pbaObject.CodeplugData.ArchiveSessionID = sessionId;
          
            if (ProgressIndicator != null)
			{
				ProgressIndicator.SetCurrentScope(8, 64);
				ProgressIndicator.UpdateProgress(0.0, ProgressStatus.FirmwareFileWriting);
			}
			//Check if this job is a flash firmware or LP job
			if (pbaObject.UpdateData.MemoryImages.Count > 0)
			{
				// If any image is not a BBF, the package named by the first image's FilePath is
				// treated as a flash package. Only when every image is a BBF does the BBF branch
				// below run.
				if (pbaObject.UpdateData.MemoryImages.Any(p => p.FileType != RadioImage.UpdateFileType.AstroBBF))
				{
					bool eraseFlash = false;
					// Example: SoftwareVersion "R01.00" gives Substring(1, 2) = "01", so
					// eraseFlash is true and the application image goes with false. This throws if
					// the version has fewer than three characters.
					if (!string.IsNullOrEmpty(currDeviceInfo.SoftwareVersion) && currDeviceInfo.SoftwareVersion.Substring(1, 2) == "01")
					{
						eraseFlash = true;
					}

					try
					{
						GC.WaitForPendingFinalizers();
						// A shared semaphore limits how many upgrade jobs run at once; the wait
						// gives up after 600000 ms (10 minutes).
						AutoReleasedSemaphore.addUpgradeJobSem.WaitOne(600000); // 10 mins
						upgradeFile = new FlashportUpgradeFile(pbaObject.UpdateData.MemoryImages[0].FilePath);
						if (upgradeFile.OpenUpgradeFile())
						{
							FlashRadioFileSystem(currDeviceInfo, pbaObject, eraseFlash);
						}
						else
						{
							throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidFlashComponentFilePath);
						}
					}
					finally
					{
						upgradeFile = null;
						GC.Collect();
						AutoReleasedSemaphore.addUpgradeJobSem.Release();
					}
				}
				else if (pbaObject.UpdateData.MemoryImages.Any(p => p.FileType == RadioImage.UpdateFileType.AstroBBF))
				{
					RadioImage bbfImage = RadioImage.GetImageFromList(pbaObject.UpdateData.MemoryImages, RadioImage.UpdateFileType.AstroBBF);
					upgradeFile = new FlashportUpgradeFile(bbfImage.FilePath);
					// The BBF is written only if the file exists locally and its checksum
					// verifies; otherwise InvalidFlashComponentFilePath is thrown.
					if ((File.Exists(bbfImage.FilePath)) && (upgradeFile.verifyChecksum()))
					{
						FlashRadioImageToFileSystem();
					}
					else
					{
						throw new CommonCommunicationException(CommonCommunicationErrorCode.InvalidFlashComponentFilePath);
					}
				}
			}

			//Check if this job is a LP job
			if ((pbaObject.LanguagePackData != null) && (pbaObject.LanguagePackData.LanguagePacks.Count > 0))
			{
				if (ProgressIndicator != null)
				{
					ProgressIndicator.SetCurrentScope(65, 100);
					ProgressIndicator.UpdateProgress(0.0, ProgressStatus.LPWriting);
				}
				(pbaObject.LanguagePackData.LanguagePacks[0] as AstroFilePackInfo).isFlashPortUpgradeLP = true;
				WriteLanguagePacks(pbaObject.LanguagePackData);
			}
		}

		//
		// Summary:
		//     Reads the codeplug blocks.
		//
		// Parameters:
		//   blockList:
		//     Blocks to be read.
		//
		// Returns:
		//     Pba of the blocks read.
		public override PbaObject ReadBlocks<T>(ICollection<T> blockList)
		{
			//Make sure if the block request is not empty
			if ((blockList != null) && (blockList.Any() == true))
			{
				List<IshHeader> ishHeaders = new List<IshHeader>(blockList.Count);
				try
				{
					foreach (var entry in blockList)
					{
						IshHeader realEntry = (IshHeader)(object)entry;
						ishHeaders.Add(realEntry);
					}
				}
				catch (InvalidCastException ex)
				{
					throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.GeneralCastException, ex);
				}
				if (this.ProgressIndicator != null)
				{
					ProgressIndicator.UpdateProgress(0.0, ProgressStatus.DataReading);
				}
				PbaObject pbaForRead = new PbaObject();
				IshItemCollection ishItems = ReadIshItems(ishHeaders);
				pbaForRead.SetCodeplug(ishItems);

				// Blocks read this way go through the same password conversion as a full read.
				UpdatePINPasswordAfterRead(pbaForRead);
				UpdateWiFiPasswordAfterRead(pbaForRead);
				UpdateExternalDataModemPasswordAfterRead(pbaForRead);

				return pbaForRead;
			}

			throw new ArgumentNullException();
		}

		//
		// Summary:
		//     Reads a Astro device.
		//
		// Parameters:
		//   referencePba:
		//     Reference PBA with item types to read.  null specifies a full read.
		//
		//   sessionID:
		//     Session ID to be read.
		//
		//   skippedIshTypes:
		//     IshId to skip.
		//
		// Returns:
		//     Radio's Pba.
		public override PbaObject ReadDevice(PbaObject referencePba, ushort sessionID, List<ushort> skippedIshTypes = null)
		{
			var readPBA = new PbaObject();
			
			// Archive sessions also collect the language pack listing; other sessions get only the
			// codeplug.
			if (m_SessionParameter.ArchiveSession)
			{
				//Open Read Managed Session
				readPBA = ManagedReadDevice(referencePba, sessionID);
			}
			else
			{
				readPBA = ReadDeviceEX(referencePba, sessionID);
			}
			return readPBA;
		}

		/// <summary>
		/// Lists storage 0's /LANGUAGE/ directory, keeps only entries of type File with their name
		/// and size, and records the free space there.
		/// </summary>
		public LanguagePackData ReadLanguagePacksInfo()
		{
			List<FileListItemStruct> langPackFiles = IOController.ListDirectoryContents(0, "/LANGUAGE/"); // Astro languages are stored in LANGUAGE directory
			var model = new LanguagePackData();

			foreach (var langPack in langPackFiles)
			{
				if (langPack.FileType == FileListItemStruct.TypeOfFile.File)
				{
					var LPInfo = new AstroFilePackInfo();
					LPInfo.radioFilePath = langPack.FileName;
					LPInfo.radioFileSize = langPack.FileSize;

					model.LanguagePacks.Add(LPInfo);
				}
			}

			model.AvailableSpace = IOController.GetFreeSpace(0, "/LANGUAGE/");
			return model;
		}

		/// <summary>
		/// Deletes the requested packs that the radio's listing contains, comparing file names
		/// only. The manifest is deleted first, other packs follow in request order. If a manifest
		/// pack was in the request and has a source path, a manifest built by GetManifest is then
		/// written back; a null result throws FileOperationError.
		/// </summary>
		public void DeleteLanguagePacks(LanguagePackData langPackData)
		{
			if ((langPackData == null) || (langPackData.LanguagePacks.Any(p => p == null)))
			{
				throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.ParameterIsNull);
			}
			List<FileListItemStruct> langPackFiles = IOController.ListDirectoryContents(0, "/LANGUAGE/");
			List<string> radioPaths = new List<string>();
			List<string> deletePaths = new List<string>();
			AstroFilePackInfo oldMnfPack = new AstroFilePackInfo();
			bool oldMnfFileExists = false;

			//Compute radio's existing LP files
			foreach (FileListItemStruct filePack in langPackFiles)
			{
				radioPaths.Add(filePack.FileName);
			}

			//Compute requested LP files that can be removed from radio.
			foreach (AstroFilePackInfo langPack in langPackData.LanguagePacks)
			{
				// Path.GetFileName drops any directory part from the requested path, so the check
				// matches the bare names the listing returns.
				if (radioPaths.Contains(Path.GetFileName(langPack.radioFilePath)))
				{
					if (langPack.fileType == AstroFilePackInfo.LanguagePackType.Manifest)
					{
						// Store old manifest package .mnf file
						oldMnfFileExists = true;
						// When several manifest packs are requested, the last one seen is the one
						// rewritten.
						oldMnfPack = langPack;

						if (oldMnfPack.radioFilePath != null)
						{
							// Insert old .mnf file path at front of array to delete first.
							deletePaths.Insert(0, "/LANGUAGE/" + langPack.radioFilePath);
						}
					}
					else
					{
						deletePaths.Add("/LANGUAGE/" + langPack.radioFilePath);
					}
				}
				else if (langPack.fileType == AstroFilePackInfo.LanguagePackType.Manifest)
				{
					//If in the manifest file flow, the .mnf file was not found in the radio's files but is still referenced in the manifest, store that information
					oldMnfFileExists = true;
					oldMnfPack = langPack;
				}
			}

			//Delete files from radio
			IOController.DeleteFilesOrDirectory(0, deletePaths);

			if ((oldMnfFileExists) && (oldMnfPack.sourceFilePath != null))
			{
				//Re-write the .mnf file with an updated file list
				AstroLanguagePack alp = new AstroLanguagePack();
				byte[] fileData = alp.GetManifest(oldMnfPack);

				if (fileData != null)
				{
					using (var writeStream = new MemoryStream(fileData))
					{
						IOController.FileWrite(0, "/LANGUAGE/" + oldMnfPack.sourceFilePath, writeStream, null, false);
					}
				}
				else
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError);
				}
			}
		}

		//Writes LP files as well as the associated manifest (.mnf) file.
		private void WriteLanguagePack(LanguagePackData langPackData, bool isNewLPSupport)
		{
			if ((langPackData == null) || (langPackData.LanguagePacks.Any(lp => lp == null)))
			{
				throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.ParameterIsNull);
			}

			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(0.0, ProgressStatus.LPWriting);
			}

			List<AstroFilePackInfo> writeLanguagePacks = new List<AstroFilePackInfo>(langPackData.LanguagePacks.Count);
			List<string> deleteLPPaths = new List<string>();
			AstroFilePackInfo mnfPack = null;
			List<FileListItemStruct> langPackFiles = IOController.ListDirectoryContents(0, "/LANGUAGE/");
			bool isOldMnf = false;

			//Check if Manifest file exists, if so store its info
			foreach (FileListItemStruct filePack in langPackFiles)
			{
				// The extension check is case-sensitive, so ".MNF" does not count as an existing
				// manifest.
				if ((Path.GetExtension(filePack.FileName)) == (".mnf"))
				{
					isOldMnf = true;
				}
			}

			//Find and segregate MNF type of LP object from list of packs. Rebuild a list of writable LP packs.
			foreach (AstroFilePackInfo pack in langPackData.LanguagePacks)
			{
				if (pack.fileType == AstroFilePackInfo.LanguagePackType.Manifest)
				{
					mnfPack = pack;
					if (isOldMnf)
					{
						// If there is an existing .mnf file on the radio, it will be removed, regardless of the source of this .lp file.
						if (mnfPack.radioFilePath != null)
						{
							var radioPath = "/LANGUAGE/" + pack.radioFilePath;
							deleteLPPaths.Add(radioPath);
							IOController.DeleteFilesOrDirectory(0, deleteLPPaths);
						}
					}
				}
				else
				{
					writeLanguagePacks.Add(pack);
				}
			}

			// Appending the manifest means it is written only after every LP file. A manifest with
			// only a radio path passes the check but is not written.
			if (mnfPack != null && mnfPack.sourceFilePath != null)
			{
				//Manifest type package, insert it at the end of the array
				writeLanguagePacks.Insert(writeLanguagePacks.Count, mnfPack);
			}
			else if((mnfPack == null) || (mnfPack.sourceFilePath == null && mnfPack.radioFilePath == null))
			{
				throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError);
			}

			AstroLanguagePack astroLp = new AstroLanguagePack(langPackData);

			// The share is based on all packs, including the manifest. Example: four packs give
			// 0.25 of the progress range per file.
			double iteratedProg = 1.0 / langPackData.LanguagePacks.Count;

			foreach (AstroFilePackInfo lpInfo in writeLanguagePacks)
			{
				byte[] fileData = astroLp.GetDataForLp(lpInfo);

				if (fileData != null)
				{
					using (var writeStream = new MemoryStream(fileData))
					{
						if (lpInfo.fileType == AstroFilePackInfo.LanguagePackType.Manifest)
						{
							// writing .mnf file (old MNF or New manfest file MMTF) on the radio
							IOController.FileWrite(0, "/LANGUAGE/" + lpInfo.sourceFilePath, writeStream, new IteratedProgressIndicator(ProgressIndicator, iteratedProg), false);
						}
						else
						{
							// Write LP or TLP file on the radio
							if (isNewLPSupport)
							{
								//Write TLP file for the new LP support radio
								string sourceFile = lpInfo.sourceFilePath.Replace(".lp", ".tlp");
								IOController.FileWrite(0, "/LANGUAGE/" + sourceFile, writeStream, new IteratedProgressIndicator(ProgressIndicator, iteratedProg), true);
							}
							else
							{
								//Write LP file for the old radios
								IOController.FileWrite(0, "/LANGUAGE/" + lpInfo.sourceFilePath, writeStream, new IteratedProgressIndicator(ProgressIndicator, iteratedProg), true);
							}
						}
					}
				}
				else
				{
					throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError);
				}
			}
			if (ProgressIndicator != null)
			{
				ProgressIndicator.UpdateProgress(1.0, ProgressStatus.LPWritingCompleted);
			}
		}

		/// <summary>
		/// Asks LPEngine, built from the product name and the first pack's source and upgrade type,
		/// to compare the request with what is on the radio. It then writes and deletes in the
		/// order the engine's update type calls for, and copies the engine's warning onto the first
		/// pack.
		/// </summary>
		public void WriteLanguagePacks(LanguagePackData langPackData)
		{
			LPEngine astroEngine = null;
			try
			{
				DeviceInfo currentDevice = ExtendedDeviceInfo;
				var radioProductName = GetRadioProductName();
				// The first pack must be an AstroFilePackInfo; otherwise lpInfo is null and the
				// failure surfaces as LanguagePackWriteFailed.
				AstroFilePackInfo lpInfo = langPackData.LanguagePacks[0] as AstroFilePackInfo;
				astroEngine = new LPEngine(radioProductName, langPackData.ModelType, lpInfo.sourceFilePath, lpInfo.languageUpgradeType);

				LanguagePackData filesOnRadio = ReadLanguagePacksInfo();

				LanguagePackData oldLanguagePacks, newLanguagePacks;
				switch (astroEngine.PrepareWriteRadioLanguagePack(currentDevice, filesOnRadio, out oldLanguagePacks, out newLanguagePacks, lpInfo.isFlashPortUpgradeLP))
				{
					case LPUpdateType.OnlyWriteNoDeleteLP:
						WriteLanguagePack(newLanguagePacks, false);
						break;

					// In WriteThenDeletLP the new packs are written before the old ones are
					// removed. In DeleteThenWriteLP the old packs are removed first.
					case LPUpdateType.WriteThenDeletLP:
						WriteLanguagePack(newLanguagePacks, false);
						DeleteLanguagePacks(oldLanguagePacks);
						break;

					case LPUpdateType.DeleteThenWriteLP:
						DeleteLanguagePacks(oldLanguagePacks);
						WriteLanguagePack(newLanguagePacks, false);
						break;

					case LPUpdateType.DeleteAllLP:
						DeleteLanguagePacks(oldLanguagePacks);
						break;
					case LPUpdateType.NewLPWrite:
						//Call tlp file write for the LP's on radio with new LP support
						WriteLanguagePack(newLanguagePacks, true);
						break;
					case LPUpdateType.NoLPUpdate:
						break;
				}
				// The warning is stored on the caller's pack object, so the caller can read it
				// after the call returns.
				lpInfo.warningOTAPErrorCode = (int)astroEngine.warningOTAPMessage;
				lpInfo.warningOTAPErrorId = astroEngine.warningOTAPMessage.ToString();
			}
			catch (CommonException)
			{
				throw;
			}
			catch (Exception)
			{
				throw new CommonCommunicationException(CommonCommunicationErrorCode.LanguagePackWriteFailed);
			}
			finally
			{
				if (astroEngine != null)
				{
					astroEngine.Cleanup();
				}
			}
		}
	}
}
