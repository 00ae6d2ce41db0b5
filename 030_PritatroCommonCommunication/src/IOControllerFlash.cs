/*
 * Drives flashing and partition handling on a radio through one IMessageExecutor: every operation
 * builds a request object, hands it to SendAndReceiveMessage, then reads ReplyResult and Value
 * back from that same object. Erase and write failures, eraser timeouts and active-partition
 * failures throw CommonCommunicationException, while the update-control, unlock, copy and
 * decompression calls return the SequenceManagerResult for the caller to act on. Partition choice
 * rests on an active number where 2 means B and any other value means A, so unlock targets the
 * inactive section and copy runs from active to inactive after locking the destination.
 * FlashComponent erases (unless compressed), writes every S3 record, and writes the first four
 * bytes at the lowest address last.
 */
using System;
using System.Threading;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.IshHandler;

namespace Pritatro.Common.Communication
{
    internal class IOControllerFlash : IOController
    {
        /// <summary>
        /// The two callers report on different scales. PollBackgroundEraser passes the raw eraser
        /// state byte and never reports the final 100. FlashComponent passes bytes sent as a
        /// fraction of the S-record's MaxDataSize.
        /// </summary>
        public delegate void ProgressCallback(double progress);

        /// <summary>
        /// The same executor is also handed to the base class, and every request built in this
        /// class is sent through this field.
        /// </summary>
        private readonly IMessageExecutor m_RcmpWrapper;

        private const int constFirmwareActiveA = 1;
        /// <summary>
        /// Only B is ever tested, so any radioActive value other than 2, including 0 or 1, is
        /// handled as if partition A were active.
        /// </summary>
        private const int constFirmwareActiveB = 2;

        public IOControllerFlash(IMessageExecutor rcmpWrapper, int maxPacketSize)
            : base(rcmpWrapper, maxPacketSize, false)
        {
            m_RcmpWrapper = rcmpWrapper;
        }

        /// <summary>
        /// EraseFlash - erases flash from start address to end address.
        /// </summary>
        /// <param name="startAddress"></param>
        /// <param name="endAddress"></param>
        private void EraseFlash(uint startAddress, uint endAddress)
        {
            // Send RCMP command
            RcmpEraseFlash rcmpEraseFlash = new RcmpEraseFlash(startAddress, endAddress);
            // ReplyResult is read from the request object after the exchange. Any result other
            // than Success ends the sequence with an exception rather than a return value.
            m_RcmpWrapper.SendAndReceiveMessage(rcmpEraseFlash);
            if (rcmpEraseFlash.ReplyResult != RcmpReplyResult.Success)
            {
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.RCMPEraseFlashFailed);
            }
        }

        /// <summary>
        /// WriteMemory - sends SREC data to the specified address.
        /// </summary>
        /// <param name="addressStart"></param>
        /// <param name="byteCount"></param>
        /// <param name="byteData"></param>
        private void WriteMemory(uint addressStart, ushort byteCount, byte[] byteData)
        {
            // Send RCMP command
            RcmpWriteMemory rcmpWriteMemory = new RcmpWriteMemory(addressStart, byteCount, byteData);
            m_RcmpWrapper.SendAndReceiveMessage(rcmpWriteMemory);
            if (rcmpWriteMemory.ReplyResult != RcmpReplyResult.Success)
            {
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.RCMPWriteMemoryFailed);
            }
        }

        /// <summary>
        /// This returns the reply result rather than throwing. It copies the reply's Value into
        /// value even when the result is not Success.
        /// </summary>
        public SequenceManagerResult RadioUpdateControl(byte action, ref byte value)
        {
            XcmpRadioUpdateControl xcmpRadioUpdateControl = new XcmpRadioUpdateControl((UpdateControlAction) action);
            m_RcmpWrapper.SendAndReceiveMessage(xcmpRadioUpdateControl);
            value = xcmpRadioUpdateControl.Value;

            return xcmpRadioUpdateControl.ReplyResult;
        }

        /// <summary>
        /// This is the same exchange as the public overload but also sends a type byte.
        /// StartDecompression uses it to pass the reprogram type.
        /// </summary>
        private SequenceManagerResult RadioUpdateControl(byte action, byte type, ref byte value)
        {
            XcmpRadioUpdateControl xcmpRadioUpdateControl = new XcmpRadioUpdateControl((UpdateControlAction)action, type);
            m_RcmpWrapper.SendAndReceiveMessage(xcmpRadioUpdateControl);
            value = xcmpRadioUpdateControl.Value;

            return xcmpRadioUpdateControl.ReplyResult;
        }

        /// <summary>
        /// Unlocks the section that is not active: with radioActive 2 it unlocks sectionA, and with
        /// 1 or any other value it unlocks sectionB. The same id is sent as both resource and
        /// destination of the Unlock request.
        /// </summary>
        public SequenceManagerResult UnlockSection(string sectionA, string sectionB, uint radioActive)
        {
			string resourceId = sectionB;
            
			if(radioActive == constFirmwareActiveB)
            {
                resourceId = sectionA;
            }

            XcmpPsdtAccess xcmpPsdtAccessUnlockSection = new XcmpPsdtAccess(
                PsdtAccessAction.Unlock,
                resourceId,
                resourceId);
            m_RcmpWrapper.SendAndReceiveMessage(xcmpPsdtAccessUnlockSection);
            return xcmpPsdtAccessUnlockSection.ReplyResult;
        }

        /// <summary>
        /// Example: radioActive 1 gives source sectionA and destination sectionB, and radioActive 2
        /// swaps them. The destination is locked first, and if that fails its result is returned
        /// and no Copy request is sent.
        /// </summary>
        public SequenceManagerResult CopyActiveToInactive(string sectionA, string sectionB, uint radioActive)
        {
            SequenceManagerResult result = SequenceManagerResult.Success;
            
			string resourceId = sectionA;
            string destinationResourceId = sectionB;

            if (radioActive == constFirmwareActiveB)
            {
                resourceId = sectionB;
                destinationResourceId = sectionA;
            }
            // Lock destination radio
            XcmpPsdtAccess xcmpPsdtAccessLockDestination = new XcmpPsdtAccess(
                PsdtAccessAction.Lock,
                destinationResourceId,
                destinationResourceId);
            m_RcmpWrapper.SendAndReceiveMessage(xcmpPsdtAccessLockDestination);
            result = xcmpPsdtAccessLockDestination.ReplyResult;
			
			if (result != SequenceManagerResult.Success)
				return result;

            // Copy active partition to inactive
            XcmpPsdtAccess xcmpPsdtAccessCopy = new XcmpPsdtAccess(
                PsdtAccessAction.Copy,
                resourceId,
                destinationResourceId);
            m_RcmpWrapper.SendAndReceiveMessage(xcmpPsdtAccessCopy);
            result = xcmpPsdtAccessCopy.ReplyResult;

            return result;
        }

        /// <summary>
        /// Polls the background eraser once a second until it reports 100. Each successful reply
        /// other than 100 is passed to progressReport and counted. The 501st such reply throws
        /// EraseFlashTimeout, so the wait lasts roughly 500 seconds plus message time. Any failed
        /// query throws EraseFlashFailed at once.
        /// </summary>
        public void PollBackgroundEraser(ProgressCallback progressReport)
        {
            SequenceManagerResult result = SequenceManagerResult.OperationFailed;
            //Ready to flash now so start to erase flash.
            const byte updateState = (byte)UpdateControlAction.QueryBackgroundEraserState;
            const byte flashErasedValue = 100;
            const int erasePollingTimeout = 500;
            const int erasePollingIntervalMs = 1000;
            byte updateStateValue = 0;
			int eraserPollCount = 0;
			
			do
            {
                result = RadioUpdateControl(updateState, ref updateStateValue);
				if (result == SequenceManagerResult.Success && updateStateValue != flashErasedValue)
				{
					if (progressReport != null)
                    {
                        // Report eraser progress
                        var data = (double) updateStateValue;
						progressReport(data);
                    }
					eraserPollCount = eraserPollCount + 1;
					// The count is checked before sleeping. After 500 incomplete replies and 500
					// sleeps, the next incomplete reply makes the count 501 and throws.
					if(eraserPollCount > erasePollingTimeout)
					{
						throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.EraseFlashTimeout);
					}
					Thread.Sleep(erasePollingIntervalMs); 
				}
				
				// Because a failed query always throws here, the loop condition only ends the loop
				// when the eraser reaches 100.
				if (result != SequenceManagerResult.Success)
				{
					throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.EraseFlashFailed);
				}
				//Polling in progress till complete (100%) or error.
            } while (result == SequenceManagerResult.Success && updateStateValue != flashErasedValue);
        }

        /// <summary>
        /// GetActivePartition: gets the active partition number of the given type.
        /// </summary>
        /// <returns></returns>
        public byte GetActivePartition(byte activePartitionType)
        {
            byte returnValue = 0;
            // activePartitionType is sent as the action byte of the one-argument overload, so the
            // caller picks which query runs. A non-Success reply throws instead of returning the
            // initial 0.
            if (RadioUpdateControl(activePartitionType, ref returnValue) != SequenceManagerResult.Success)
            {
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.ActivePartitionFailure);
            }
            return returnValue;
        }

        public SequenceManagerResult StartDecompression()
        {
            const byte action = (byte)UpdateControlAction.TriggerDecompression;
            const byte type = (byte)ReprogramType.AppCode;
            byte value = 0;
            // Unlike GetActivePartition, a failure here is returned rather than thrown, and the
            // reply value is discarded.
            return RadioUpdateControl(action, type, ref value);
        }

        public void FlashComponent(string srecData, bool compressed, int maxDataPayload, ProgressCallback progressReport)
        {
            // Null or empty text is rejected before any radio traffic or S-record parsing.
            if (string.IsNullOrEmpty(srecData))
            {
                throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.BadInputParam);
            }

            int currentBytes = 0;
            using (Srecord srec = new Srecord())
            {
                srec.LoadData(srecData, maxDataPayload, true);

                // Compressed data skips the erase. Otherwise the whole range from AddressLow to
                // AddressHigh is erased in one request before any write.
                if (compressed == false)
                {
                    //Issue the RCMP command to erase the flash range
                    EraseFlash(srec.AddressLow, srec.AddressHigh);
                }

                // Holds the first four bytes of the record that starts at AddressLow. They are
                // written last, at AddressLow, once every other record has been sent.
                byte[] addressLowLoc = new byte[4];
                // save off first 4bytes of flash load
                for (int i = 0; i < srec.DataRecords.Count; i++)
                {
                    SrecData dataRecord = srec.DataRecords[i];
                    // Only S3 records are written or counted toward progress, and other record
                    // types are skipped.
                    if (dataRecord.Type == SrecType.S3)
                    {
                        currentBytes += dataRecord.DataLen;
                        if (progressReport != null)
                        {
                            // Progress is reported before the record is written. Example: two
                            // 100-byte records with MaxDataSize 200 report 0.5, then 1.0.
                            progressReport((double)currentBytes / srec.MaxDataSize);
                        }
                        uint address = Convert.ToUInt32(dataRecord.Address);
                        // Example: a 32-byte record at AddressLow 0x1000 keeps bytes 0 to 3 aside
                        // and writes the other 28 at 0x1004. This record must hold at least 4
                        // bytes.
                        if (address == srec.AddressLow)
                        {
                            // split the data into 2 writes, the first section (4 bytes) we save off till the end so
                            // we don't prematurely jump to the downloaded code and create instability
                            byte[] data = dataRecord.GetData();
                            Array.Copy(data, addressLowLoc, addressLowLoc.Length);
                            // make a new set w/o the first 4 bytes
                            byte[] remainingData = new byte[dataRecord.DataLen - 4];
                            Array.Copy(data, 4, remainingData, 0, (dataRecord.DataLen - 4));
                            WriteMemory(address + 4, (ushort)remainingData.Length, remainingData);
                        }
                        else
                        {
                            WriteMemory(address, (ushort)dataRecord.DataLen, dataRecord.GetData());
                        }
                    }
                }

                // Write the first 4 bytes of the section we saved off to trigger the auto start to the new code
                WriteMemory(srec.AddressLow, sizeof(uint), addressLowLoc);
            }
        }
    }
}
