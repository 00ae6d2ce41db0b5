/*
 * Drives an over-the-air session with a radio on top of AstroFileSequenceManager, using an
 * AstroOtapRcmpMessageExecutor. OpenSession enters read or write program mode, with the inactivity
 * timer sent as two bytes, and then requests a full or archive codeplug read. WriteDevice and
 * WriteDeviceFlash pick a full or differential codeplug write from DifferentialWriteCapableRadio.
 * That flag is set to true by DifferentialWriteSupported, so that check has to run before a write
 * for the differential path to be taken. Entering program mode resets the executor's checksum, and
 * ExitWriteProgramMode sends it back to the radio, so every write must be bracketed by these two
 * calls.
 */
namespace Pritatro.Common.Communication
{
    using System.IO;
    using GeneralError;
    using Pritatro.Common.CustomException;
    using Parameters;
    using Pba;
    using System;
    using CommonUtil;
    using CommonFile;
    using CommonCommunicationError;
    
    /// <summary>
    /// over the air package sequence manager for FDMA product.
    /// </summary>
    public class AstroOtapFileSequenceManager : AstroFileSequenceManager, Pritatro.Common.Communication.IDifferentialWritable, IFwdl, IUpdatesDeviceForFlash
    {
        /// <summary>
        /// The single constructor always overwrites this initializer with its inactivityTimer
        /// argument.
        /// </summary>
        private readonly int _OtapInactivityTimer = 180;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AstroOtapFileSequenceManager class.
        /// </summary>
        /// <param name="rcmpWrapper">message executor (OTA)</param>
        public AstroOtapFileSequenceManager(AstroOtapRcmpMessageExecutor rcmpWrapper, int inactivityTimer, SessionParameter sessionParameter, RadioOperation operation)
            : base(rcmpWrapper, sessionParameter, operation)
        {
            this._OtapInactivityTimer = inactivityTimer;
        }
        #endregion

        #region Override functions
        
        /// <summary>
        /// Send the exit read program mode command
        /// </summary>
        protected override void ExitReadProgramMode()
        {
            // Leaving read mode sends two zero bytes in place of a checksum.
            this.IOController.ExitProgramMode(6, new byte[2]);           
        }
    
        /// <summary>
        /// Send the program mode command to Astro radio.
        /// </summary>
        protected override void EnterWriteProgramMode()
        {
            byte[] data = new byte[2];                        
            // The timer is split high byte first; for example 180 gives 0x00 and 0xB4, and 300
            // gives 0x01 and 0x2C.
            data[0] = (byte)(this._OtapInactivityTimer / 256);
            data[1] = (byte)(this._OtapInactivityTimer & 0xFF);
            // Write mode uses code 0x04 and read mode uses 0x05; the checksum is reset right after
            // entering so that the value ExitWriteProgramMode later reads from the executor starts
            // here.
            this.IOController.EnterProgramMode(0x04, data);
            ((AstroOtapRcmpMessageExecutor)this.RcmpWrapper).ResetChecksum();
        }

        /// <summary>
        /// Exit write program mode.
        /// </summary>
        protected override void ExitWriteProgramMode()
        {
            byte[] checkSum = new byte[2];
            ushort tChecksum = ((AstroOtapRcmpMessageExecutor)this.RcmpWrapper).Checksum;
            // The executor's checksum is sent high byte first; for example 0x1234 becomes 0x12 and
            // 0x34.
            checkSum[0] = (byte)(tChecksum / 256);
            checkSum[1] = (byte)(tChecksum & 0xFF);

            try
            {
                IOController.ExitProgramMode(6, checkSum);
            }
            catch (CommonException ex)
            {
                // CommonException codes 304 and 306 from the exit command are swallowed so that
                // closing still completes; any other error propagates.
                if (ex.ErrorCode != 304 && ex.ErrorCode != 306)
                    throw;
            }
        }

        /// <summary>
        /// Send the enter read program mode command
        /// </summary>
        protected override void EnterReadProgramMode()
        {
            byte[] data = new byte[2];
            data[0] = (byte)(this._OtapInactivityTimer / 256);
            data[1] = (byte)(this._OtapInactivityTimer & 0xFF);
            this.IOController.EnterProgramMode(0x05, data);
            ((AstroOtapRcmpMessageExecutor)this.RcmpWrapper).ResetChecksum();
        } 
        
        /// <summary>
        /// open session
        /// </summary>
        /// <param name="sessionID">current session ID</param>
        public override void OpenSession(ushort sessionID, RadioOperation operation)
        {
            // A tune operation sends nothing; the other operations that are not read, write or
            // reset still reach the component session requests below without entering program
            // mode.
            if (operation != RadioOperation.CodeplugOperationTune)
            {
                if (operation == RadioOperation.CodeplugOperationRead)
                {
                    this.EnterReadProgramMode();
                }
                else if (operation == RadioOperation.CodeplugOperationWrite)
                {
                    this.EnterWriteProgramMode();
                }
                else if (operation == RadioOperation.RadioManagementOperationResetAdvancedFeatures)
                {
                    // Resetting advanced features unlocks partition 0 before entering write mode.
                    this.UnlockRadioPartition(0);
                    this.EnterWriteProgramMode();
                }
                TraceLogger.Instance.WriteVerbose("Otap Open Session: " + this.IsRadioManagementOperation.ToString());
                TraceLogger.Instance.WriteVerbose("DifferentialWriteCapableRadio=" + this.DifferentialWriteCapableRadio.ToString());

                // In radio management, a full codeplug read is requested only for radios without
                // differential write, since DifferentialWriteSupported has already issued that
                // read for those that have it.
                if (this.IsRadioManagementOperation)
                {
                    if (!this.DifferentialWriteCapableRadio)
                    {
                        ushort errCode, blockId;
                        IOController.ComponentSession((ushort)ComponentSessionOperation.ReadFullCodeplug, 
                            sessionID, out errCode, out blockId);                        
                        if (operation != RadioOperation.RadioManagementOperationResetAdvancedFeatures)
                        {
                            // An additional archive codeplug read is requested only when the reply
                            // to the full read passes isPre7_14_5_FW, and never for the reset
                            // operation.
                            if (this.isPre7_14_5_FW(IOController.SessionCommandReply.ReplyResult))
                            {
                                IOController.ComponentSession((ushort)ComponentSessionOperation.ReadArchiveCodeplug,
                                        sessionID, out errCode, out blockId);
                            }
                        }
                    }
                }
                else
                {
                    // Outside radio management, only the archive codeplug read is requested.
                    ushort errCode, blockId;
                    IOController.ComponentSession((ushort)ComponentSessionOperation.ReadArchiveCodeplug,
                            sessionID, out errCode, out blockId);
                }
            }
        }

        /// <summary>
        /// close session
        /// </summary>
        /// <param name="sessionID">current session ID</param>
        public override void CloseSession(ushort sessionID, RadioOperation operation, bool pendingDeploy)
        {
            // The reset operation closes here instead of in the base class.
            if (operation == RadioOperation.RadioManagementOperationResetAdvancedFeatures)
            {
                if (!pendingDeploy)
                {
                    ushort errCode, blockId;
                    IOController.ComponentSession((ushort)ComponentSessionOperation.UpdateArchiveDatbase,
                        sessionID, out errCode, out blockId);

                    // The archive database update and ValidateUpdate run only when no deploy is
                    // pending, but write program mode is exited either way.
                    this.ValidateUpdate();
                }
                this.ExitWriteProgramMode();
            }
            else
            {
                base.CloseSession(sessionID, operation, pendingDeploy);
            }
        }

        /// <summary>
        /// Method to write to Codeplug/CPS WriteDevice(Common) use case
        /// </summary>
        /// <param name="pba">PBA object</param>
        /// <param name="sessionID">session id to write</param>
        /// <returns></returns>
        public override PbaObject WriteDevice(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation)
        {
            bool isRMO = this.IsRadioManagementOperation;

            PbaObject returnPBA = new PbaObject();
            // The input is serialized before anything is written, and the returned object is
            // rebuilt from these bytes.
            byte[] writePbaBytes = writePBA.SerializeToBytes();

            //Version Check for Windows Updator to infrom UP1/Factory to re-program Codeplug
            this.ValidateCodeplugVersion(writePBA);

            //Validation not called for DiffWrite Cpable radio.
            if (false == this.DifferentialWriteCapableRadio)
            {
                // Radios with differential write skip WriteValidation.
                this.WriteValidation(writePBA);
            }

            // Language packs are written first, inside the 0–60 progress scope, and the codeplug
            // follows in the 61–100 scope.
            if (writePBA.LanguagePackData != null && writePBA.LanguagePackData.LanguagePacks.Count > 0)                        
            {
                //Update the Progress
                if (null != this.ProgressIndicator)
                {
                    this.ProgressIndicator.SetCurrentScope(0, 60);//Reserve 60% for CodeplugWrite                    
                }

                // Over IPCM1 or DirectUSB, the packs are written only if the first entry's source
                // file exists; otherwise that entry only gets a LANGUAGEPACK_NOT_EXISTS warning
                // and the codeplug write still goes on.
                if(this.ExtendedDeviceInfo.ConnectionInfo.ConnectionType == ConnectionType.IPCM1 
                    || this.ExtendedDeviceInfo.ConnectionInfo.ConnectionType == ConnectionType.DirectUSB)
                {
                    //Process Language Pack File                
                    AstroFilePackInfo firstLanguagePack = writePBA.LanguagePackData.LanguagePacks[0] as AstroFilePackInfo;                     
                    if(firstLanguagePack != null && File.Exists(firstLanguagePack.sourceFilePath))
                        WriteLanguagePacks(writePBA.LanguagePackData);
                    else if (firstLanguagePack != null)
                    {
                        // firstLanguagePack is null when the first entry is not an AstroFilePackInfo, and then
                        // no warning can be put on it.
                        firstLanguagePack.warningOTAPErrorCode = ((int)CommonCommunicationErrorCode.LANGUAGEPACK_NOT_EXISTS);
                        firstLanguagePack.warningOTAPErrorId = CommonCommunicationErrorCode.LANGUAGEPACK_NOT_EXISTS.ToString();
                    }
                }
                else
                {
                    // Over other connection types, the packs are written without the file check.
                    WriteLanguagePacks(writePBA.LanguagePackData);
                }

                if (null != this.ProgressIndicator)
                {
                    this.ProgressIndicator.SetCurrentScope(61, 100);//Reserve 40% for codeplug data
                }
            }

            CodeplugCommFileHeader radioCodeplugInfo = new CodeplugCommFileHeader();
            radioCodeplugInfo.HeaderVer = 0x10;
            // The header marks the data as differential purely from the radio flag, even when the
            // full codeplug is sent because no differential data is present.
            radioCodeplugInfo.FullDelta = (this.DifferentialWriteCapableRadio == true) ? FullDeltaCodeplug.DifferentialCodeplug : FullDeltaCodeplug.FullCodeplug;
            radioCodeplugInfo.Level = InfoLevel.PropertyNumber;

            // The differential path wraps only DifferetialCodeplugData in a new PbaObject;
            // otherwise the whole writePBA is written.
            if (this.DifferentialWriteCapableRadio && writePBA.DifferetialCodeplugData != null)
            {
                TraceLogger.Instance.WriteVerbose("Diff Write..");
                PbaObject pbaRadioCodeplug = new PbaObject();
                pbaRadioCodeplug.CodeplugData = writePBA.DifferetialCodeplugData;
                this.WriteRadioCodeplug(pbaRadioCodeplug, false, false, radioCodeplugInfo);
            }
            else
            {
                TraceLogger.Instance.WriteVerbose("Full Write..");
                this.WriteRadioCodeplug(writePBA, false, false, radioCodeplugInfo);
            }

            // Set the session ID for archival.
            PbaObject pbaReturn = PbaObject.DeserializeFromBytes(writePbaBytes, false);
            // The archive session ID is set on the rebuilt copy, not on writePBA.
            pbaReturn.CodeplugData.ArchiveSessionID = sessionID;

            return pbaReturn;
        }

        /// <summary>
        /// This method to update/reflash the device for all CPS/Codeplug/CPX/AFW/BSW package methods
        /// </summary>
        /// <param name="pbaObject">Object to update an entire firmware on the device</param>
        public override void UpdateDevice(PbaObject pbaObject, ushort sessionId, bool hostedDepotOperation)
        {
            if (this.ExtendedDeviceInfo != null && this.ExtendedDeviceInfo.ConnectionInfo != null)
            {
                // Short battery firmware is handed to the base class; long battery firmware is
                // written here only in radio management with session parameters.
                if (this.ExtendedDeviceInfo.ConnectionInfo.OtapConnectionType == OTAPConnectionType.ShortBatteryFirmware)
                {
                    base.UpdateDevice(pbaObject, sessionId, hostedDepotOperation);
                }
                else if (this.ExtendedDeviceInfo.ConnectionInfo.OtapConnectionType == OTAPConnectionType.LongBatteryFirmware &&
                    this.SessionParam != null && this.IsRadioManagementOperation)
                {
                    GeneralErrorHelper.CheckIfParameterIsNull(pbaObject, GeneralErrorCode.CE_INVALID_PARAMETERS);

                    // A serialize-and-deserialize round trip gives WriteDeviceFlash its own
                    // object, which is written with session ID 0, while the archive session ID is
                    // set afterwards on the caller's pbaObject.
                    PbaObject writePBA = PbaObject.DeserializeFromBytes(pbaObject.SerializeToBytes(), false);

                    //update the device for long batter firmware update
                    this.WriteDeviceFlash(writePBA, 0, null, hostedDepotOperation);                    

                    // Set the session ID for archival.
                    pbaObject.CodeplugData.ArchiveSessionID = sessionId;
                }
                else if (this.SessionParam == null || this.IsRadioManagementOperation == false)
                {
                    // This branch is checked before the LongBatterySoftware one, so without radio
                    // management or session parameters every remaining connection type ends here.
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.RMOPERATION_NOT_SUPPORTED);
                }
                else if (this.ExtendedDeviceInfo.ConnectionInfo.OtapConnectionType == OTAPConnectionType.LongBatterySoftware)
                {
                    // Reached only in radio management with session parameters, because the check
                    // above catches the other cases first.
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.FW_FLASHING_NOT_SUPPORTED);
                }
                else
                {
                    throw new GeneralException(GeneralErrorCode.CE_INVALID_OPERATION, "UpdateDevice");
                }
            }
            else
            {
                // A missing ExtendedDeviceInfo or ConnectionInfo is checked before any connection
                // type.
                throw new CommonCommunicationException(CommonCommunicationErrorCode.DEVICE_INFORMATION_NOT_SET);
            }            
        }
        #endregion Override functions
        #region IDifferentialWritable Members
        /// <summary>
        /// Indicates if radio is full or diff codeplug writable radio.
        /// </summary>
        /// <value></value>
        public bool DifferentialWriteCapableRadio { get; set; }

        /// <summary>
        /// This method returns true if DiffWrite is supported.
        /// </summary>
        /// <param name="sessionID"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public bool DifferentialWriteSupported(ushort sessionID, RadioOperation operation)
        {
            ushort errCode, blockId;
            bool result = false;

            // The check needs a positive previous session ID, radio management, and a write or
            // reset operation; otherwise the result is false and no request is sent.
            if (0 < this.SessionParam.PreviousSessionID)
            {
                //check if we have radio path. We do not need radio data if previous session id is not found
                if (this.IsRadioManagementOperation &&
                        (operation == RadioOperation.CodeplugOperationWrite ||
                        operation == RadioOperation.RadioManagementOperationResetAdvancedFeatures))
                {
                    // This overload also passes the previous session ID, and only a success reply
                    // counts as support.
                    IOController.ComponentSession((ushort)ComponentSessionOperation.ReadFullCodeplug,
                        sessionID, this.SessionParam.PreviousSessionID, out errCode, out blockId);

                    if (IOController.SessionCommandReply.ReplyResult == RcmpReplyResult.RMResultSuccess)
                    {
                        // The flag is only ever set to true here, so a failed check leaves its
                        // current value in place.
                        this.DifferentialWriteCapableRadio = true;
                        return true;
                    }
                }
            }
            return result;
        }
        #endregion

        #region IFwdl Members
        public bool SetFWDLConfig(ushort tg, string version)
        {
            // The call returns true or throws after logging the talkgroup and version, so callers
            // never get false.
            bool result = this.IOController.SetDownLoadTGVersion(tg, version);
            if (result == false)
            {
                string log = string.Format("FWDL Config Command failed for TG: {0} and Firmware Version: {1}", tg, version);
                TraceLogger.Instance.WriteVerbose(log);
                throw new CommonCommunicationException(CommonCommunicationErrorCode.SET_FIRMWAREDONWLOAD_CONFIG_ERROR);
            }
            return result;
        }
        #endregion
        #region Private Member functions

        /// <summary>
        /// Method to write the radio firmware in FDMA OTA
        /// </summary>
        /// <param name="writePBA">PBA object</param>
        /// <param name="sessionID">session id to write</param>
        /// <returns>PBA writed already to the radio</returns>
        protected override PbaObject WriteDeviceFlash(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation)
        {
            if (null != this.ProgressIndicator)
            {
                // Progress for the whole flash is reported in the 0–7 scope.
                this.ProgressIndicator.SetCurrentScope(0, 7);
            }

            // In radio management, the PIN, Wi‑Fi and external data modem passwords are updated on
            // writePBA before validation.
            if (this.IsRadioManagementOperation)
            {
                //Update PIN password for lock radio user feature
                this.UpdatePINPasswordBeforeWrite(writePBA);
                this.UpdateWiFiPasswordBeforeWrite(writePBA);
                this.UpdateExternalDataModemPasswordBeforeWrite(writePBA);
            }

            // Validation is skipped for differential-capable radios, as in WriteDevice.
            if (false == this.DifferentialWriteCapableRadio)
            {
                this.WriteValidation(writePBA);
            }

            CodeplugCommFileHeader radioCodeplugInfo = new CodeplugCommFileHeader();
            radioCodeplugInfo.HeaderVer = 0x10;
            radioCodeplugInfo.FullDelta = (this.DifferentialWriteCapableRadio == true) ? FullDeltaCodeplug.DifferentialCodeplug : FullDeltaCodeplug.FullCodeplug;
            radioCodeplugInfo.Level = InfoLevel.PropertyNumber;

            if (DifferentialWriteCapableRadio && writePBA.DifferetialCodeplugData != null)
            {
                PbaObject pbaRadioCodeplug = new PbaObject();
                pbaRadioCodeplug.CodeplugData = writePBA.DifferetialCodeplugData;

                //Update PIN password for lock radio user feature
                this.UpdatePINPasswordBeforeWrite(pbaRadioCodeplug);
                // The differential wrapper is a new object, so the same three password updates are
                // applied to it again before it is written.
                this.UpdateWiFiPasswordBeforeWrite(pbaRadioCodeplug);
                this.UpdateExternalDataModemPasswordBeforeWrite(pbaRadioCodeplug);

                // Unlike WriteDevice, this passes true and hostedDepotOperation to
                // WriteRadioCodeplug.
                this.WriteRadioCodeplug(pbaRadioCodeplug, true, hostedDepotOperation, radioCodeplugInfo);

            }
            else
            {
                this.WriteRadioCodeplug(writePBA, true, hostedDepotOperation, radioCodeplugInfo);
            }
            
            // The input object itself is returned, not a copy.
            return writePBA;
        }
        #endregion Private Member functions
    }
}
