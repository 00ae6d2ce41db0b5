/*
 * Drives the IOController through AstroOtapRcmpMessageExecutor over RadioPipe, a fake pipe that
 * records each sent frame and returns queued replies in order, each wrapped in the length prefix
 * the executor reads. The version query is checked for the frame it sends, the string it returns
 * and the executor's checksum. A rejected reply must surface as a communication error, and a
 * partition codeplug file must round-trip its blocks and refuse altered bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CommonCommunicationError;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonFile;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.IshHandler;
using Pritatro.Common.Communication.Pba;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 030's RCMP/XCMP messages built and parsed through the over-the-air executor and the
    /// IOController, against a pipe that answers like a radio.
    /// </summary>
    public class AstroRcmpTests
    {
        /// <summary>
        /// Keeps the frames sent and answers each with the next reply frame.
        /// </summary>
        private sealed class RadioPipe : ICommunicationPipe
        {
            private readonly Queue<byte[]> replies = new Queue<byte[]>();
            public readonly List<byte[]> Sent = new List<byte[]>();

            /// <summary>
            /// Each reply gets its length as two big-endian bytes in front, so a 9-byte reply is
            /// queued as 0x00 0x09 followed by the reply.
            /// </summary>
            public RadioPipe(params byte[][] replyMessages)
            {
                foreach (byte[] reply in replyMessages)
                {
                    var frame = new byte[reply.Length + 2];
                    frame[0] = (byte)(reply.Length >> 8);
                    frame[1] = (byte)reply.Length;
                    Array.Copy(reply, 0, frame, 2, reply.Length);
                    replies.Enqueue(frame);
                }
            }

            public bool IsOpen => true;
            public int ReceiveTimeout { get; set; }
            public bool OpenPort(int timeout) => true;
            public void ClosePort() { }
            public Stream GetStream() => null;

            public int SendData(byte[] buffer, int offset, int count)
            {
                // Copies only the sent slice, so later reuse of the caller's buffer cannot change
                // what Sent recorded.
                var frame = new byte[count];
                Array.Copy(buffer, offset, frame, 0, count);
                Sent.Add(frame);
                return count;
            }

            /// <summary>
            /// Returns null once every queued reply has been handed out.
            /// </summary>
            public byte[] ReceiveData() => replies.Count > 0 ? replies.Dequeue() : null;
        }

        [Fact]
        public void CodeplugVersionQueryIsFramedSentAndParsed()
        {
            byte[] reply = new byte[] { 0x88, 0x00 }; // VersionInformation | 0x80, Success
            // The reply is the two status bytes followed by the NUL-terminated ASCII version,
            // which the query returns as is, NUL included.
            var pipe = new RadioPipe(Concat(reply, Encoding.ASCII.GetBytes("R21.05\0")));
            var executor = new AstroOtapRcmpMessageExecutor(pipe);
            var controller = new IOController(executor, 968, false);

            string version = controller.QueryCodeplugVersion();

            Assert.Equal("R21.05\0", version);
            // The sent frame carries the same two-byte length prefix: length 2, then opcode 0x08
            // and the codeplug version type.
            Assert.Equal(new byte[] { 0x00, 0x02, 0x08, (byte)VersionInfoType.RadioCodeplug }, pipe.Sent[0]);
            Assert.Equal(0x08 + 0x42, executor.Checksum);
        }

        [Fact]
        public void RejectedQueryFailsWithRadioIdentifyFailed()
        {
            // A reply flagged OpCodeNotSupported is not read as data; the controller turns it into
            // a RadioIdentifyFailed error.
            var pipe = new RadioPipe(new byte[] { 0x87, (byte)RcmpReplyResult.OpCodeNotSupported });
            var controller = new IOController(new AstroOtapRcmpMessageExecutor(pipe), 968, false);

            var error = Assert.Throws<CommonCommunicationException>(() => controller.QueryRadioUUID());
            Assert.Equal((int)CommonCommunicationErrorCode.RadioIdentifyFailed, error.ErrorCode);
        }

        [Fact]
        public void CodeplugFileKeepsItsBlocksAndRejectsACorruptCrc()
        {
            var pba = new PbaObject();
            var partition = new DataPartition { PartitionID = 0xD0 };
            partition.DataBlocks.Add(new DataBlock { BlockType = 0x384, BlockID = 1, PacketValue = new byte[] { 1, 2, 3 } });
            pba.CodeplugData.DataPartitions.Add(partition);
            var file = new PartitionCommonFile(true);

            byte[] data = file.Serialize(null, pba);
            DataBlock block = file.Deserialize(data).CodeplugData.DataPartitions[0].DataBlocks[0];

            Assert.Equal(new byte[] { 1, 2, 3 }, block.PacketValue);
            Assert.Equal(0x384, block.BlockType);
            // Inverting one serialized byte makes the stored data disagree with its check, so
            // Deserialize has to throw rather than return altered blocks.
            data[5] ^= 0xFF;
            Assert.Throws<CommonCommunicationException>(() => file.Deserialize(data));
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            var all = new byte[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }
    }
}
