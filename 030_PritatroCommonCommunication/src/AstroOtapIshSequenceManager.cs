/*
 * Runs an over-the-air session on top of AstroIshSequenceManager, replacing the base handlers with
 * ones built on an AstroOtapRcmpMessageExecutor and a fixed packet size. OpenSession unlocks a
 * radio partition and then enters read or write program mode, sending the inactivity timer as two
 * bytes and resetting the executor's checksum. CloseSession sends the matching exit command, and a
 * write exit sends that checksum back to the radio.
 */
namespace Pritatro.Common.Communication
{
    using System.Security.Cryptography;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.Parameters;
    using Pba;
    using Common.Communication.IshHandler;
    using System;

    /// <summary>
    /// Over the air package sequence manager for FDMA product.
    /// </summary>
    public class AstroOtapIshSequenceManager : AstroIshSequenceManager, IFwdl
    {
        /// <summary>
        /// The constructor always replaces this initializer with its inactivityTimer argument.
        /// </summary>
        private readonly int _OtapInactivityTimer = 180;
        
        /// <summary>
        /// Initializes a new instance of the AstroOtapIshSequenceManager class.
        /// </summary>
        /// <param name="rcmpWrapper">message executor (OTA)</param>
        public AstroOtapIshSequenceManager(AstroOtapRcmpMessageExecutor rcmpWrapper, int inactivityTimer, SessionParameter sessionParam)
            : base(rcmpWrapper, sessionParam)
        {
            this._OtapInactivityTimer = inactivityTimer;

            // This size is set before the handlers are built, and both of them receive it.
            this.m_MaxTransportPacketSize = 968;
            this.IshHandler = new CommonIshHandler(rcmpWrapper, this.m_MaxTransportPacketSize);
            // These assignments replace the IshHandler and IOController set up by the base
            // constructor with ones bound to the over-the-air executor.
            this.IOController = new IOController(rcmpWrapper, this.m_MaxTransportPacketSize, false);
        }

        /// <summary>
        /// Close current radio session.
        /// </summary>
        /// <param name="sessionID">current session ID.</param>
        public override void CloseSession(ushort sessionID, RadioOperation operation, bool pendingDeploy)
        {
            // Other operations send no exit command.
            if (operation == RadioOperation.CodeplugOperationRead)
            {
                this.ExitReadProgramMode();
            }
            else if (operation == RadioOperation.CodeplugOperationWrite)
            {
                // With a deploy pending, write program mode is left open.
                if (false == pendingDeploy)
                {
                    this.ExitWriteProgramMode();
                }
            }
        }

        /// <summary>
        /// Open OTA RCMP session.
        /// </summary>
        /// <param name="sessionID">current session ID.</param>
        public override void OpenSession(ushort sessionID, RadioOperation operation)
        {
            // Partition 0xd4 is unlocked for every operation, before any program mode is entered.
            this.UnlockRadioPartition(0xd4);

            if (operation == RadioOperation.CodeplugOperationRead)
            {
                this.EnterReadProgramMode();
            }
            else if (operation == RadioOperation.CodeplugOperationWrite)
            {
                this.EnterWriteProgramMode();
            }
        }

        /// <summary>
        /// Send the enter read program mode command
        /// </summary>
        protected override void EnterReadProgramMode()
        {
            byte[] data = new byte[2];
            // The timer is sent high byte first; for example 180 gives 0x00 and 0xB4.
            data[0] = (byte)(this._OtapInactivityTimer / 256);
            data[1] = (byte)(this._OtapInactivityTimer & 0xFF);
            this.IOController.EnterProgramMode(0x05, data);
            ((AstroOtapRcmpMessageExecutor)this.RcmpWrapper).ResetChecksum();
        }

        /// <summary>
        /// Send the exit read program mode command
        /// </summary>
        protected override void ExitReadProgramMode()
        {
            this.IOController.ExitProgramMode(6, new byte[2]);
        }

        /// <summary>
        /// Send the program mode command to Astro radio.
        /// </summary>
        protected override void EnterWriteProgramMode()
        {
            byte[] data = new byte[2];
            data[0] = (byte)(this._OtapInactivityTimer / 256);
            data[1] = (byte)(this._OtapInactivityTimer & 0xFF);
            // Write mode uses code 0x04 and read mode uses 0x05; resetting the checksum here
            // starts the value that ExitWriteProgramMode sends.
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
            checkSum[0] = (byte)(tChecksum / 256);
            checkSum[1] = (byte)(tChecksum & 0xFF);
            // Unlike AstroOtapFileSequenceManager, this exit does not swallow error codes 304 and
            // 306, so every failure propagates.
            this.IOController.ExitProgramMode(6, checkSum);
        }
        #region IFwdl Members
        public bool SetFWDLConfig(ushort tg, string version)
        {
            // The call returns true or throws after logging, so callers never get false.
            bool result = this.IOController.SetDownLoadTGVersion(tg, version);
            if (result == false)
            {
                string log = string.Format("FWDL Config Command failed for TG: {0} and Firmware Version: {1}", tg, version);
                CommonUtil.TraceLogger.Instance.WriteVerbose(log);
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.SET_FIRMWAREDONWLOAD_CONFIG_ERROR);
            }
            return result;
        }
	    #endregion
	}
}
