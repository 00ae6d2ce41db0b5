/*
 * Talks to a radio's control engine at a low level over a TetraCommPipe: it probes baud rates,
 * sends a memory image as one framed block, and reads a one-byte acknowledgement. A caller sets
 * Transport first, since every public operation reads that field and casts it to TetraCommPipe.
 * DownloadUartMiniKernelImage and DownloadUartPatriotKernelImage first run IsAutoBaudRate, which
 * leaves the pipe at the probed rate. They then call DownloadImage, which builds the header, the
 * zero-padded body and its checksum and sends them back to back. GetAcknowledge opens the port and
 * expects the single ack byte.
 */
using System;
using System.Threading;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class implements the method required to talk to the Radio Control Engine(RCE)
    /// </summary>
    public class Rce
    {
        //=== FIELDS =================================
        private ICommunicationPipe _transport = null; // ICommunicationPipe provides SendData, ReceiveData methods.
       
        //=== CONSTANTS ==============================
        private const byte RCEBOOT_ACK = (byte)'P';

        //=== PROPERTIES ===========================
        //=== PUBLIC ===============================
        /// <summary>
        /// Opens the transport.
        /// </summary>
        /// <returns>false if the transport is null, otherwise the result of opening the port.</returns>
        public bool OpenTransport()
        {
            if (_transport == null)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.Open: The transport is null");
                return false;
            }
            return ((_transport as TetraCommPipe).OpenPort());
        }

        /// <summary>
        /// Closes the transport.
        /// </summary>
        /// <returns>false if the transport is null, true otherwise.</returns>
        public bool CloseTransport()
        {
            if (_transport == null)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.Close: The transport is null");
                return false;
            }
            _transport.ClosePort();
            return true;
        }

        /// <summary>
        /// Sets the transport to be used to talk to the radio
        /// </summary>
        public ICommunicationPipe Transport
        {
            set
            {
                _transport = value;
            }
        }

        /// <summary>
        /// Downloads the specified memory image to RAM, preceded by an RCE header
        /// and followed by a checksum byte.
        /// </summary>
        /// <param name="image">The image to be downloaded to RAM</param>
        /// <returns>true if the download is successful, false if unsuccessful</returns>
        public bool DownloadImage(MemoryImage image)
        {
            // The first unit must be a FlashMemoryUnit; a null or empty image is rejected before
            // the transport is touched.
            if (image == null || image.Count == 0 || image[0].GetType() != typeof(FlashMemoryUnit))
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.DownloadImage: the input image is illegal");
                return false;
            }
            if (_transport == null)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.DownloadImage: The transport is null");
                return false;
            }
            // Pending bytes are purged in both directions, and the timeouts are reset to the
            // default before anything is sent. This replaces the short values IsAutoBaudRate
            // leaves behind.
            TetraCommPipe tetraPipe = (_transport as TetraCommPipe);
            tetraPipe.PurgeInputBuffer();
            tetraPipe.PurgeOutputBuffer();

            tetraPipe.WriteTimeout = (int)TetraCommConstants.DEFAULT_TIMEOUT;
            tetraPipe.ReadTimeout = (int)TetraCommConstants.DEFAULT_TIMEOUT;
            int dataSent;
           
            uint startAddress = Convert.ToUInt32(image[0].Address);
            // The block spans from the first unit's address to the end of the last unit (the -1
            // and +1 cancel), so units are expected in ascending address order. Example: first
            // unit at 0x1000 and last at 0x1F00 with Size 0x100 give 0x1F00 + 0x100 - 0x1000 =
            // 0x1000 bytes.
            uint fileSize = Convert.ToUInt32(image[image.Count - 1].Address) + image[image.Count - 1].Size - 1 - startAddress + 1;

            // Sizes above 65535 take the 14-byte header with a four-byte length; smaller ones use
            // the 12-byte header with a two-byte length. Both formats put the start address
            // big-endian in bytes 4 to 7 and end in two zero bytes, and their first four bytes are
            // a fixed marker that differs between formats.
            bool use32BitFormat = fileSize > 65535;
            uint rceHeaderLen = use32BitFormat ? 14u : 12u;
            byte[] rceHeader = new byte[rceHeaderLen];

            if (use32BitFormat)
            {
                rceHeader[0] = 0xaa;
                rceHeader[1] = 0x55;
                rceHeader[2] = 0x55;
                rceHeader[3] = 0xaa;
                rceHeader[4] = (byte)((startAddress & 0xff000000) >> 24);
                rceHeader[5] = (byte)((startAddress & 0x00ff0000) >> 16);
                rceHeader[6] = (byte)((startAddress & 0x0000ff00) >> 8);
                rceHeader[7] = (byte)(startAddress & 0x000000ff);
                rceHeader[8] = (byte)((fileSize & 0xff000000) >> 24);
                rceHeader[9] = (byte)((fileSize & 0x00ff0000) >> 16);
                rceHeader[10] = (byte)((fileSize & 0x0000ff00) >> 8);
                rceHeader[11] = (byte)(fileSize & 0x000000ff);
                rceHeader[12] = 0x00;
                rceHeader[13] = 0x00;
            }
            else
            {
                rceHeader[0] = 0x55;
                rceHeader[1] = 0x55;
                rceHeader[2] = 0x55;
                rceHeader[3] = 0xaa;
                rceHeader[4] = (byte)((startAddress & 0xff000000) >> 24);
                rceHeader[5] = (byte)((startAddress & 0x00ff0000) >> 16);
                rceHeader[6] = (byte)((startAddress & 0x0000ff00) >> 8);
                rceHeader[7] = (byte)(startAddress & 0x000000ff);
                // Only the low 16 bits of the size are written here, which the 65535 limit keeps
                // lossless. For a size of 0x1000, bytes 8 and 9 are 0x10 and 0x00.
                rceHeader[8] = (byte)((fileSize & 0x0000ff00) >> 8);
                rceHeader[9] = (byte)(fileSize & 0x000000ff);
                rceHeader[10] = 0x00;
                rceHeader[11] = 0x00;
            }
            // RCEBOOT requires checksum data.
            //--------------------------------------------------------------------------
           
            byte[] fileContent = new byte[fileSize+1];
            // One byte beyond the image holds the checksum, and gaps between memory units stay
            // zero.
            for ( int i = 0; i < fileSize+1; i++ )
            {
                fileContent[i] = 0x00;
            }
            
            for (int i = 0; i < image.Count; i++)
            {
                IMemoryUnit memoryUnit = image[i];            
                // Each unit lands at its offset from the start address, copying Size bytes of its
                // Data.
                uint address = Convert.ToUInt32(memoryUnit.Address) - startAddress;
                Array.Copy(memoryUnit.Data, 0, fileContent, address, memoryUnit.Size);
            }
    
            byte checksum = 0x00;
            // The checksum is the byte sum, modulo 256, of the header from index 4 (skipping the
            // marker) and of every image byte, then bit-inverted. Example: a header sum of 0x20
            // plus a body sum of 0x10 gives 0x30, stored as 0xCF.
            for (int i = 4; i < rceHeaderLen; i++)
            {
                checksum = (byte)(checksum + rceHeader[i]);
            }
            for (int i = 0; i < fileSize; i++)
            {
                checksum = (byte)(checksum + fileContent[i]);
            }
            checksum = (byte)(~checksum);
            fileContent[fileSize] = checksum;
            
            // end RCEBOOT requirement of checksum
            //--------------------------------------------------------------------------
            
            // Send the data
            dataSent = tetraPipe.SendData(rceHeader, 0, rceHeader.Length);
            // Header and body go out as two writes; a short write of either returns false and
            // nothing further is sent.
            if (dataSent != rceHeader.Length)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.DownloadImage: Send RCE header error dataSent={0}", dataSent);
                return false;
            }

            dataSent = tetraPipe.SendData(fileContent, 0, fileContent.Length);
            if (dataSent != fileContent.Length)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.DownloadImage: Send RCE body error dataSent={0}", dataSent);
                return false;
            }
        
            return true;
        }
        public bool DownloadUartMiniKernelImage(MemoryImage image)
        {
            bool boolResult = true;

            // The probe runs for its effect on the pipe, setting the baud rate and sending lock
            // bytes. The download is attempted whether or not the radio answered at this rate.
            if (IsAutoBaudRate(TetraCommConstants.BAUD_RATE_KERNEL))
            {
                boolResult = DownloadImage(image);
            }
            else
            {
                boolResult = DownloadImage(image);

            }

            return boolResult;
        }
        public bool DownloadUartPatriotKernelImage(MemoryImage image)
        {
            bool boolResult = true;

            // Rates are tried in the order SBEP, 57600, then kernel, stopping at the first that
            // answers. The pipe stays at the last rate tried, and nothing is downloaded when none
            // answers.
            bool foundRate = IsAutoBaudRate(TetraCommConstants.BAUD_RATE_SBEP);
            if (!foundRate)
            {
                foundRate = IsAutoBaudRate(TetraCommConstants.BAUD_RATE_57600);
            }
            if (!foundRate)
            {
                foundRate = IsAutoBaudRate(TetraCommConstants.BAUD_RATE_KERNEL);
            }
            if (!foundRate)
            {
                boolResult = false;
            }

            if (boolResult)
            {
                boolResult = DownloadImage(image);
            }
 
            return boolResult;
        }

        /// <summary>
        /// Get acknowledge after run the image.
        /// </summary>
        /// <returns></returns>
        public bool GetAcknowledge()
        {
            if (_transport == null)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.GetAcknowledge: The transport is null");
                return false;
            }

            TetraCommPipe tetraPipe = (_transport as TetraCommPipe);
            if (!tetraPipe.OpenPort())
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.GetAcknowledge: Can't open transport");
                return false;
            }

            byte[] buffer = new byte[1];
            // SupressTriggerUSBAnalyzer is set only around the one-byte read and is cleared right
            // after it, whatever was read.
            tetraPipe.SupressTriggerUSBAnalyzer = true;
            int dataReceived = tetraPipe.ReceiveData(buffer, 0, 1);
            tetraPipe.SupressTriggerUSBAnalyzer = false;
            if (dataReceived != 1)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.GetAcknowledge: No ACK received dataRcv={0}", dataReceived);
                return false;
            }
            // Exactly one byte must arrive, and it must equal RCEBOOT_ACK; any other byte is
            // logged as a number and the method returns false.
            if (buffer[0] != RCEBOOT_ACK)
            {
                LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).Error("Rce.GetAcknowledge: ACK received but the content is not expected ACK={0}", buffer[0]);
                return false;
            }
            return true;
        }

        private bool IsAutoBaudRate(int baudRate)
        {
            bool foundBaudRate = false;
            TetraCommPipe tetraPipe = (_transport as TetraCommPipe);
            // The baud rate is changed before probing and is not restored, which is how callers
            // keep the rate that answered.
            tetraPipe.BaudRate = baudRate;

            bool firstTime = true;
            byte[] lockChars = new byte[2];
            byte[] response = new byte[1];

            lockChars[0] = (byte)'a';
            lockChars[1] = (byte)'A';
            // The loop runs while remainingTries is 0 or more, so up to 31 rounds. Each round
            // sends the two lock bytes, waits 50 ms and reads one response byte, since firstTime
            // is never cleared.
            int remainingTries = 30;
            tetraPipe.WriteTimeout = 3000;
            tetraPipe.ReadTimeout = 500;
            while (remainingTries >= 0)
            {
                int dataSent = tetraPipe.SendData(lockChars, 0, lockChars.Length);

                Thread.Sleep(50);
                // A short write ends probing at once, without success.
                if (dataSent != 2)
                {
                    break;
                }

                if (firstTime)
                {
                    tetraPipe.ReceiveData(response, 0, response.Length);
                    // Only a 'Z' reply marks this rate as found and stops the loop.
                    if (response[0] == (byte)'Z')
                    {
                        foundBaudRate = true;
                        break;
                    }
                }
                remainingTries--;
            }

            return foundBaudRate;
        }
    }
}
