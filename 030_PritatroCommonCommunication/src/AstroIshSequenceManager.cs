/*
 * Reads and writes an Astro radio codeplug over the connection's message executor (RcmpWrapper)
 * and its IshHandler, on top of AstroSequenceManager. A read asks the handler for item numbers 0
 * to 2043 of three ISH types and wraps the result in a PbaObject along with the codeplug version
 * from the radio identity. A write has to follow a fixed order: poll the radio's background eraser
 * until it reports 100, read the active region, ask for the CSD address of the other partition,
 * send the preset DdiltMsg patched with that address, and copy the security region. Only then are
 * the ISH items written. RcmpWrapper, IshHandler and ProgressIndicator come from the base class,
 * and every step reports into the same ProgressIndicator.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.Rcmp;
using Pritatro.Common.Communication.CommonFile;
using Pritatro.Common.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Astro sequence manager uses the IshHandler and Astro protocol to accomplish Astro radio tasks
    /// </summary>
    public abstract class AstroIshSequenceManager : AstroSequenceManager
    {
        #region Private Members
        /// <summary>
        /// Preset message sent by CopyCodeplugCSDToRadio. That method sets bytes 2 and 3 of a copy
        /// of this array to the CSD address before each send; every other byte goes out
        /// unchanged.
        /// </summary>
        private static readonly byte[] DdiltMsg = new byte[] { // array of bytes to send to radio for CSDX DDILT message
             2,   2,   0, 158,   0,
             0,   4,  44,  67,  83,
            68,  88, 255, 255, 255,
           255,   0,   0,  64,   0,
           255, 195, 161, 209,   0,
             0,   0,   3,  82,   8,
             0,  17,  67,  80,  71,
            88,   0,   0,   0,  48,
            85,  67,  76,  88,   0,
             0,   3, 212,  83,  69,
            67,  88,   0,   0,   4,
            32,   0, 232, 255, 255,
             3, 232,   4, 137,  15,
           159,   0,   0,  15, 158,
             0,   0,  15, 157,   0,
             0,  15, 156,   0,   0,
            15, 155,   0,   0,  15,
           154,   0,   0,  15, 153,
             0,   0,  15, 152,   0,
             0,  15, 151,   0,   0,
            15, 150,   0,   0,  15,
           149,   0,   0,  15, 148,
             0,   0,  15, 147,   0,
             0,  15, 146,   0,   0,
            15, 145,   0,   0,  15,
           144,   0,   0,  15, 143,
             0,   0,  15, 142,   0,
             0,  15, 141,   0,   0,
            15, 140,   0,   0,  15,
           139,   0,   0,  15, 138,
             0,   0,  15, 137,   0,
             0,  15, 136,   0,   0,
            15, 135,   0,   0,  15,
           134,   7, 209,  15, 133,
             7, 209,  15, 132,   7,
           209,  15, 131,   7, 209,
            15, 130,   7, 209,  15,
           129,   7, 209,  15, 128,
             7, 209,  15, 127,   7,
           209,  15, 109,   0,   0,
            15, 108,   0,   0,  15,
           107,   0,   0,  15, 106,
             0,   0,  15, 105,   0,
             0,  15, 104,   0,   0,
            15, 103,   0,   0,  15,
           102,   0,   0,  15,  84,
             0,  36,  15,  83,   0,
            50,  15,  82,   0, 255,
            15,  81,   0, 255,  15,
            80,   0,   0,  15,  79,
             0,   0,  15,  78,   0,
             0,  15,  77,   0,   0,
            15,  76,   0,   0,  15,
            75,   0,   0,  15,  74,
             0,   0,  15,  73,   0,
             0,  15,  72,   0,   0,
            15,  71,   0,   0,  15,
            70,   0,   0,  15,  69,
             0,   0,  15,  68,   0,
             0,  15,  67,   0,   0,
            15,  66,   0,   0,  15,
            65,   0,   0,  15,  64,
             0,   0,  15,  63,   0,
             3,  15,  62,   0,   0,
            15,  61,   0,   0,  15,
            60,   0,   0,  15,  59,
             0,   8,  15,  58,   0,
             0,  15,  57,   0,   0,
            15,  56,   0,   0,  15,
            55,   1, 244,  15,  54,
             2, 158,  15,  53,   0,
             0,  15,  52,   0,   0,
            15,  51,   0,   0,  15,
            50,   0,   1,  15,  49,
             0,   1,  15,  48,   0,
             5,  15,  47,   0,   5,
            15,  46,   0,   2,  15,
            45,   0,   5,  15,  44,
             0,   9,  15,  43,   0,
             0,  15,  42,   0,   4,
            15,  41,   0,   5,  15,
            40,   0,   2,  15,  39,
             0,   6,  15,  38,   0,
             1,  15,  37,   0, 255,
            15,  36,   1, 169,  15,
            35,   0, 255,  15,  34,
             0,   0,  15,  33,   0,
           255,  15,  32,   0, 255,
            15,  31,   0,   0,  15,
            30,   0, 255,  15,  29,
             1, 149,  15,  28,   0,
            96,  15,  27,   0,  96,
            15,  26,   0,   0,  15,
            25,   0,  96,  15,  24,
             0,  96,  15,  23,   0,
            96,  15,  22,   0,   0,
            15,  21,   1,  44,  15,
            20,   0,   0,  15,  19,
             0,  50,  15,  18,   0,
             0,  15,  17,   1, 244,
            15,  16,   1, 244,  15,
            15,   2, 117,  15,  14,
             1, 244,  15,  13,   0,
             0,  15,  12,   0, 200,
            15,  11,   0, 200,  15,
            10,   0,   0,  15,   9,
             0, 200,  15,   8,   1,
           144,  15,   7,   0, 200,
            15,   6,   0,   0,  15,
             5,   0, 200,  15,   4,
             0,   0,  15,   3,   0,
           200,  15,   2,   0,   0,
            15,   1,   0, 200,  15,
             0,   0,   0,  14, 255,
             0, 200,  14, 254,   2,
            88,  14, 253,   0, 200,
            14, 252,   0,   0,  14,
           251,   0, 200,  14, 250,
             0,   0,  14, 249,   0,
           200,  14, 248,   0,   0,
            14, 247,   1,  44,  14,
           246,   1, 144,  14, 245,
             1,  44,  14, 244,   1,
           214,  14, 243,   1,  44,
            14, 242,   1, 133,  14,
           241,   0, 255,  14, 240,
             1, 169,  14, 239,   0,
             1,  14, 238,   1, 144,
            14, 237,   1, 144,  14,
           236,   1, 144,  14, 235,
             1, 144,  14, 234,   1,
           144,  14, 233,   1, 144,
            14, 215,   0,  36,  14,
           214,   0,   1,  14, 213,
             7, 208,  14, 212,  10,
           234,  14, 211,   0,   0,
            14, 210,   0,   0,  14,
           209,   0,   7,  14, 208,
             0,   7,  14, 207,   0,
             7,  14, 206,   0,   7,
            14, 205,   0,   7,  14,
           204,   0,   7,  14, 186,
             0,   0,  14, 185,   0,
             1,  14, 184,   0,   1,
            14, 183,   0,   0,  14,
           182,   0,   0,  14, 181,
             0,   9,  14, 180,   0,
             0,  14, 179,   0,   0,
            14, 178,   0,  10,  14,
           177,   0,   0,  14, 176,
             0,   0,  14, 175,   0,
             0,  14, 174,   0,   0,
            14, 173,   0,   0,  14,
           172,   0,   0,  14, 171,
             0,   0,  14, 170,   0,
             0,  14, 152,   0,  50,
            14, 151,   0,   0,  14,
           150,   0,  50,  14, 149,
             0,   0,  14, 148,   0,
             1,  14, 146,   0,  50,
            14, 145,   0,  16,  14,
           144,   0,   0,  14, 143,
             0,   0,  14, 142,   0,
             0,  14, 141,   0,   0,
            14, 140,   0,   0,  14,
           139,   0,   0,  14, 138,
             0,   0,  14, 137,   0,
             0,  14, 136,   0,   0,
            14, 135,   0,   0,  14,
           134,   0,   0,  14, 133,
             0,   0,  14, 132,   0,
             0,  14, 131,   0,   0,
            14, 130,   0,   0,  14,
           129,   0,   0,  14, 128,
             0,  30,  14, 127,   0,
             0,  14, 126,   0,   0,
            14, 125,   0,   0,  14,
           124,   0,   0,  14, 123,
             0,   0,  14, 122,   0,
             0,  14, 121,   0,   0,
            14, 120,   0,   0,  14,
           119,   0,   0,  14, 118,
             0,   0,  14, 117,   0,
             0,  14, 116,   2, 243,
            14, 115,   0,  13,  14,
           114,   0,   0,  14, 113,
             0,  50,  14, 112,   0,
             0,  14, 111,   0,   0,
            14, 110,   0,   4,  14,
           109,   0,   0,  14, 108,
             0,   4,  14, 107,   0,
             0,  14, 106,   0,   0,
            14, 105,   0, 255,  14,
           104,   0,   0,  14, 103,
             0, 255,  14, 102,   0,
             0,  14,  98,   0,   5,
            14,  99,   0,  50,  14,
            91,   0,   0,   0,  18,
           255, 255,   0,   0,   0,
             0,  19, 135,  39,  17,
            19, 134,  39,  17,  19,
           133,  39,  17,  19, 132,
            39,  17,  19, 131,  39,
            17,  19, 130,  39,  17,
            19, 129,  39,  17,  19,
           128,  39,  17,  19, 110,
            39,  17,  19, 109,  39,
            17,  19, 108,  39,  17,
            19, 107,  39,  17,  19,
           106,  39,  17,  19, 105,
            39,  17,  19, 104,  39,
            17,  19, 103,  39,  17,
            19,  85,   0,  10,   0,
             2, 255, 255,   3, 132,
             3, 135,   3, 231,   0,
            10
        };

        /// <summary>
        /// Active-region values returned by the GET_ACTIVE_REGION update-control query; 1 means
        /// partition A is active and 2 means partition B is active.
        /// </summary>
        private const int constCodeplugActiveA = 1;
        private const int constCodeplugActiveB = 2;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Passes the executor and session parameters straight to the base class; all radio traffic
        /// in this class goes through that executor as RcmpWrapper.
        /// </summary>
        public AstroIshSequenceManager(IMessageExecutor rcmpWrapper, SessionParameter sessionParameter)
            : base(rcmpWrapper, sessionParameter)
        {
        }
        #endregion

        #region Internal Methods
        #region Astro
        /// <summary>
        /// Read radio codeplug data using Ish object.
        /// </summary>
        /// <returns>Collection that contains the read ISH objects </returns>
        protected IshItemCollection ReadRadioCodeplug()
        {
            byte item;

            List<byte> ishTypes = new List<byte>();
            // Steps by 2 from 208 while below 214, so the requested ISH types are exactly 208, 210
            // and 212.
            for (item = 208; item < 214; item += 2)
            {
                ishTypes.Add(item);
            }

            //create a list of items to retreive from the radio.
            List<ushort> itemNos = new List<ushort>();
            // Builds item numbers 0 through 2043, 2044 entries in all; the same list is passed for
            // every type in ishTypes.
            for (ushort i = 0; i < 2044; i++)
            {
                itemNos.Add(i);
            }

            //Read devices Codeplug files into ISH Objects
            return this.IshHandler.ReadCodeplug(ishTypes.ToArray(), this.ProgressIndicator, itemNos);
        }

        /// <summary>
        /// Implements XCMP radio update control function of codeplug manager using IMessageExecutor.SendAndReceiveMessage protocol
        /// </summary>
        /// <param name="action">Type of action to execute. This may include erasing a region or finding out information about the active region or a region's state.</param>
        /// <param name="Value">This may include e.g. value of active region or the value of background eraser progress value</param>
        /// <returns>Operation Status 0 for success</returns>
        private int CodeplugUpdate(UpdateControlAction action, out uint Value)
        {
            // Any return from this method yields 0, because a failed reply throws instead of
            // changing status; callers comparing against 0 therefore only see success.
            int status = 0;
            uint value = 0xff;

            // One request/reply exchange per call; the action picks what msg.Value reports, such
            // as eraser progress or the active region.
            XcmpRadioUpdateControl msg = new XcmpRadioUpdateControl(action);
            RcmpWrapper.SendAndReceiveMessage(msg);

            // Only a SUCCEEDED reply copies msg.Value out; any other result raises
            // CodeplugRegionUpdateNotsupported, so the 0xff default never reaches the caller.
            if (msg.ReplyResult == RcmpReplyResult.SUCCEEDED)
            {
                // Everything OK.
                value = msg.Value;
            }
            else
            {
                // Error handling
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.CodeplugRegionUpdateNotsupported);
            }

            Value = value;
            return status;
        }

        /// <summary>
        /// returns the address of the Codeplug CSD region of Non-Active codeplug partition of radio
        /// </summary>
        /// <param name="ActiveRegion">Radio's current active region (codeplug or config)</param>
        /// <returns>Address of radio CSD region of inactivecodeplug</returns>
        private uint CodeplugAddress(uint ActiveRegion)
        {
            string activepartition = "NONE";
            string inactivepartition = "NONE";
            // Active region 2 maps to "CPSA" and active region 1 maps to "CPSB", so the query
            // names the partition that is not active; any other value leaves both names as "NONE".
            if (ActiveRegion == constCodeplugActiveB)
            {
                activepartition = "CPSA";
                inactivepartition = "CPSA";
            }
            else if (ActiveRegion == constCodeplugActiveA)
            {
                activepartition = "CPSB";
                inactivepartition = "CPSB";
            }
            // The GET_REGION_ADDRESS request carries the same partition name in both slots; the
            // radio's reply supplies the address read below.
            XcmpPsdtAccess msg = new XcmpPsdtAccess(PsdtAccessAction.GET_REGION_ADDRESS, activepartition, inactivepartition);
            RcmpWrapper.SendAndReceiveMessage(msg);
            if (msg.ReplyResult != RcmpReplyResult.SUCCEEDED)
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.CodeplugRegionUpdateNotsupported);
            // Returned unchanged to WriteRadioCodeplug, which passes it to CopyCodeplugCSDToRadio,
            // where it must fall between 1 and 1 << 25.
            uint addressofnonactivecodeplug = msg.PsdtAddress;

            return addressofnonactivecodeplug;
        }

        /// <summary>
        /// Downloads a CSD file to the radio part of the codeplug region from offset 0
        /// </summary>
        /// <returns>Operation Status</returns>
        private int CopyCodeplugCSDToRadio(uint CsdAddress)
        {
            int status = 0;

            // Accepts addresses from 1 up to and including 1 << 25 (33554432); 0 and anything
            // above that bound raise InvalidRadioParameter before anything is sent.
            if (CsdAddress < 1)
            {
                throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.InvalidRadioParameter);
            }

            //Astro supports upto 32MB codeplug storage(Actually SC on P50+ supports 34MB codeplugs)
            if (CsdAddress > (1 << 25))
            {
                throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.InvalidRadioParameter);
            }

            byte[] csdmsg = new byte[1024];
            // Cloning keeps the shared static DdiltMsg unchanged, so the address patched into
            // bytes 2 and 3 here cannot leak into a later call.
            csdmsg = (byte[])DdiltMsg.Clone();

            //set the offset for CSD register in the DDILTmessage
            byte[] csdregister = BitConverter.GetBytes(CsdAddress);
            // BitConverter returns the least significant byte first on little-endian machines, so
            // bytes 3 and 2 are the upper 16 bits, stored high byte first. For example, 0x00120000
            // gives {00,00,12,00}, so byte 2 becomes 0x00 and byte 3 becomes 0x12; the lower 16
            // bits of the address are not sent.
            csdmsg[2] = csdregister[3];
            csdmsg[3] = csdregister[2];

            // The patched array goes out as a raw custom message, and the reply is read back from
            // msg.ReplyBuffer after the exchange.
            Pritatro.Common.Communication.Rcmp.CustomRcmpMessage msg = new Pritatro.Common.Communication.Rcmp.CustomRcmpMessage(csdmsg);

            RcmpWrapper.SendAndReceiveMessage(msg);

            byte[] response = msg.ReplyBuffer;

            // Success requires reply type 0x82, and reply bytes 7 and 8 must echo bytes 6 and 7 of
            // the sent message; any mismatch throws CodeplugRegionUpdateNotsupported.
            if ((response[0] == 0x82)      // response message type
                && (response[7] == csdmsg[6])
                && (response[8] == csdmsg[7]))//OR success value
            {
                // The method returns 1 on success rather than 0; failures never return because
                // they throw.
                status = 1;
            }
            else
            {
                // Error handling
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.CodeplugRegionUpdateNotsupported);
            }
            return status;
        }

        /// <summary>
        /// Copies the security region of the active partition to the inactive partition
        /// </summary>
        private int CopyRadioSecToInactive(uint RadioActive)
        {
            string activepartition = "SECA";
            string inactivepartition = "SECB";
            // Copies SECA to SECB unless the active region is 2, in which case it copies SECB to
            // SECA; any value other than 2, including 1 and 0xff, takes the A-to-B direction.
            if (RadioActive == constCodeplugActiveB)
            {
                activepartition = "SECB";
                inactivepartition = "SECA";
            }
            XcmpPsdtAccess msg = new XcmpPsdtAccess(PsdtAccessAction.COPY_REGION, activepartition, inactivepartition);
            RcmpWrapper.SendAndReceiveMessage(msg);
            if (msg.ReplyResult != RcmpReplyResult.SUCCEEDED)
                throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.CodeplugRegionUpdateNotsupported);
            // Reached only after a SUCCEEDED reply, so the cast always returns the SUCCEEDED enum
            // value as an integer.
            return (int)msg.ReplyResult;
        }
        #endregion
        #endregion

        #region Public methods

        /// <summary>
        /// Writes the PBA's codeplug into the radio's inactive partition. The steps must run in
        /// this order: eraser finished, active region known, inactive CSD address fetched, CSD
        /// message sent, security copied, items written. Each setup step throws on a failed reply,
        /// so the ISH items are written only if every earlier step succeeded.
        /// </summary>
        protected override void WriteRadioCodeplug(PbaObject writePBA, bool forceWrite, bool hostedDepotOperation, CodeplugCommFileHeader cplgHeader = null)
        {
            if (!forceWrite)
            {
                // On a normal write, partition 212 is dropped from the outgoing data and the PIN,
                // Wi-Fi and external data modem passwords are prepared before serialization.
                writePBA.CodeplugData.DataPartitions.RemoveAll((DataPartition x) => x.PartitionID == 212);

                UpdatePINPasswordBeforeWrite(writePBA);
                UpdateWiFiPasswordBeforeWrite(writePBA);
                UpdateExternalDataModemPasswordBeforeWrite(writePBA);
            }

            // A hosted depot operation runs the same three password updates and also updates the
            // MAC address; when forceWrite is false as well, the password updates run twice.
            if (hostedDepotOperation == true)
            {
                UpdatePINPasswordBeforeWrite(writePBA);
                UpdateWiFiPasswordBeforeWrite(writePBA);
                UpdateExternalDataModemPasswordBeforeWrite(writePBA);
                UpdateMacAddressBeforeWrite(writePBA);
            }

            IshItemCollection codeplugItems = writePBA.GetCodeplugInIshItemCollection();

            // An empty item collection returns before any radio message is sent, so the eraser,
            // CSD and security steps are skipped.
            if (codeplugItems.Count <= 0)
            {
                return;
            }

            uint Value = 0xff;
            uint addressofnonactivecodeplug = 0xFEFE; //invalid number
            uint active = 0xff;
            int attempt = 0;
            uint backgroundeealseStatus = 0;
            do
            {

                int status;

                // Polls the eraser. A reading of 100 ends the loop, with the active region read
                // once. Each lower reading increments attempt, and the 66th such reading throws
                // CodeplugRegionUpdatefailed.
                status = CodeplugUpdate(UpdateControlAction.GET_BACKGROUND_ERASER_STATUS, out Value);
                backgroundeealseStatus = Value;
                // CodeplugUpdate either returns status 0 or throws, so in practice this tests only
                // Value == 100.
                if (status == 0 && Value == 100)//eraser has finished its job successfully
                {
                    CodeplugUpdate(UpdateControlAction.GET_ACTIVE_REGION, out Value); // get the active region
                    active = Value;
                    if (ProgressIndicator != null && ProgressIndicator.CurrentStatus == ProgressStatus.Writing)
                    {
                        ProgressIndicator.UpdateProgress(1, ProgressStatus.Writing);
                    }
                    break;
                }
                if (ProgressIndicator != null)
                {
                    // Eraser progress is a percentage, so 40 shows as 0.4 on the Writing status.
                    ProgressIndicator.UpdateProgress(((double)(backgroundeealseStatus) / 100), ProgressStatus.Writing);
                }
                //The above work would take about 65 seconds to complete. so try 65 times with an interval of 1 second each

                if (++attempt > 65)//eraser did not complete within 65 attempts
                    throw new CommonCommunicationError.CommonCommunicationException(CommonCommunicationError.CommonCommunicationErrorCode.CodeplugRegionUpdatefailed);

                // Readings below 50 wait 5 seconds and others wait 1 second. A radio stuck at 40
                // would therefore be polled for roughly 65 × 5 = 325 seconds before the exception.
                TraceLogger.Instance.WriteVerbose("Radio background eraser running");
                if (backgroundeealseStatus < 50) { Thread.Sleep(5 * 1000); }
                else { Thread.Sleep(1 * 1000); }

            } while (backgroundeealseStatus != 100);

            if (ProgressIndicator != null)
            {
                // Progress restarts at 0 under the Erasing status for the partition preparation
                // that follows.
                ProgressIndicator.UpdateProgress(0, ProgressStatus.Erasing);
            }

            // Uses the active region from the eraser loop, so this call depends on that loop
            // having ended with a reading of 100.
            addressofnonactivecodeplug = CodeplugAddress(active); // the function gets address of codeplug CSD

            // The returned status is ignored because any failure here throws and stops the write
            // before the security copy and the item write.
            CopyCodeplugCSDToRadio(addressofnonactivecodeplug);

            // A forced write skips copying the security region into the inactive partition.
            if (forceWrite == false)
            {
                CopyRadioSecToInactive(active);
            }

            if (ProgressIndicator != null)
            {
                // Preparation accounts for the first 0.2 of progress; the item write then reports
                // through an IteratedProgressIndicator given the remaining 0.8 share.
                ProgressIndicator.UpdateProgress(0.2, ProgressStatus.Erasing);
            }

            ///SEQUENCE TO WRITE DEVICE
            this.IshHandler.WriteIshItems(codeplugItems, new IteratedProgressIndicator(ProgressIndicator, (1 - 0.2d)), true);

            if (ProgressIndicator != null)
            {
                // Reached only when every step above returned without throwing.
                ProgressIndicator.UpdateProgress(1, ProgressStatus.DeviceSuccess);
            }
        }

        /// <summary>
        /// Reads only the requested blocks. Each element of blockList must be an IshHeader; the
        /// headers go to IshHandler.ReadIshItems and the result becomes the codeplug of a new
        /// PbaObject.
        /// </summary>
        public override PbaObject ReadBlocks<T>(ICollection<T> blockList)
        {
            // A null or empty list skips the read and falls through to the ArgumentNullException
            // at the end.
            if (blockList != null && blockList.Any())
            {
                IList<IshHeader> headerList = new List<IshHeader>(blockList.Count);

                try
                {
                    foreach (T item in blockList)
                    {
                        // Boxing to object first lets the generic T be cast to IshHeader at run
                        // time; a wrong element type raises InvalidCastException.
                        object block = item;
                        headerList.Add((IshHeader)block);
                    }
                }
                catch (InvalidCastException ex)
                {
                    // The cast failure is rethrown as InvalidTypeProvided with the original
                    // exception attached, and nothing has been sent to the radio by then.
                    throw new GeneralError.GeneralException(GeneralError.GeneralErrorCode.InvalidTypeProvided, ex);
                }

                if (ProgressIndicator != null)
                {
                    ProgressIndicator.UpdateProgress(0, ProgressStatus.Reading);
                }

                PbaObject pba = new PbaObject();
                // The handler receives ProgressIndicator directly, so it reports its own progress
                // between the 0 and 1 updates around this call.
                IshItemCollection codeplug = this.IshHandler.ReadIshItems(headerList, ProgressIndicator);

                if (ProgressIndicator != null)
                {
                    ProgressIndicator.UpdateProgress(1, ProgressStatus.ReadComplete);
                }

                pba.SetCodeplug(codeplug);

                // Only the Wi-Fi password is post-processed here; ReadDevice also processes the
                // external data modem password.
                UpdateWiFiPasswordAfterRead(pba);
                return pba;
            }

            // Thrown for both a null and an empty blockList.
            throw new ArgumentNullException();
        }

        /// <summary>
        /// read entire contents of device
        /// </summary>
        /// <returns>PBA object containing entire device codeplug</returns>
        public override PbaObject ReadDevice(PbaObject referencePba, ushort sessionID, List<ushort> skippedIshTypes = null)
        {
            if (ProgressIndicator != null)
            {
                ProgressIndicator.UpdateProgress(0, ProgressStatus.Reading);
            }

            // Reads ISH types 208, 210 and 212 with item numbers 0 to 2043 through
            // ReadRadioCodeplug.
            IshItemCollection codeplug = ReadRadioCodeplug();

            if (ProgressIndicator != null)
            {
                ProgressIndicator.UpdateProgress(1, ProgressStatus.ReadComplete);
            }
            PbaObject pba = new PbaObject();
            pba.SetCodeplug(codeplug);

            //Get codeplugversion from radio
            AstroRadioParams param = ReadExtendedRadioIdentity();


            // The codeplug version comes from a separate extended identity query, so the returned
            // PBA needs a second exchange with the radio after the codeplug read.
            pba.CodeplugData.CPVersion = param.CodeplugVersion;

            // Both passwords are converted after the codeplug has been set on the PBA, because the
            // converters work on pba rather than on the raw item collection.
            UpdateWiFiPasswordAfterRead(pba);
            // Updating External Data modem password to the decoded value.
            UpdateExternalDataModemPasswordAfterRead(pba);

            return pba;
        }

        /// <summary>
        /// Write a PBA object to the target device.
        /// </summary>
        /// <param name="writePBA">PBA object to write to the device</param>
        /// <param name="sessionID">Session ID stored as archive session ID of the returned PBA</param>
        /// <returns>PBA object containing the written data to device</returns>
        public override PbaObject WriteDevice(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation)
        {
            PbaObject diffPBA = new PbaObject();

            // Save the passed-in PBA as a byte array before performing any operations
            // so that the passed-in PBA remains unaltered
            byte[] initialWriteFileByteArray = writePBA.SerializeToBytes();
            // The byte snapshot above is taken before validation and writing, so anything these
            // steps change in writePBA does not appear in the returned object.
            ValidateCodeplugVersion(writePBA);
            //for WriteDevice
            WriteValidation(writePBA);

            // Always a normal write: forceWrite false (partition 212 removed, security region
            // copied) and no hosted depot MAC update.
            WriteRadioCodeplug(writePBA, false, false);

            // Create the PBA object that contains the final data written to the device
            // by deserializing the initialWriteFileByteArray that we created earlier
            // (so that all encryption and decryption in this instance is completely independent
            // of the encryption/decryption performed by writePBA)
            PbaObject PBAFinalData = PbaObject.DeserializeFromBytes(initialWriteFileByteArray, false);

            // Built from the pre-write snapshot; only the archive session ID is added before
            // returning.
            PBAFinalData.CodeplugData.ArchiveSessionID = sessionID;
            return PBAFinalData;
        }
        #endregion
    }
}
