/*
 * Exercises the TETRA serial message classes against a fake port. InMemoryRadioPipe overrides
 * TetraCommPipe's port members so that every frame passed to SendData is recorded in Sent, and the
 * bytes the test's answer function returns for that frame are queued for ReceiveData. WithChecksum
 * and ReadAck build SBEP frames with the checksum the message classes check. Each test then reads
 * OperationResult and the parsed fields after ExecuteMessage or after an executor's
 * SendAndReceiveMessage. Because the answer is queued inside SendData, the reply is already
 * waiting when the message starts reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommunicationPipe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 050's SBEP, AT and RP messages framed and parsed through a TetraCommPipe whose serial port
    /// is replaced by an in-memory radio: each frame sent gets the radio's answer queued.
    /// </summary>
    public class TetraSerialMessageTests
    {
        private sealed class InMemoryRadioPipe : TetraCommPipe
        {
            /// <summary>
            /// Called once per sent frame with exactly the bytes sent. A null result queues
            /// nothing, so the radio stays silent for that frame.
            /// </summary>
            private readonly Func<byte[], byte[]> _answer;
            /// <summary>
            /// Holds the answer bytes not yet read. Answers to several frames pile up here in the
            /// order the frames were sent.
            /// </summary>
            private readonly Queue<byte> _input = new Queue<byte>();
            public readonly List<byte[]> Sent = new List<byte[]>();

            /// <summary>
            /// The port name and baud rate are only handed to the base class. No real port is
            /// opened, because the open and close members are overridden.
            /// </summary>
            public InMemoryRadioPipe(Func<byte[], byte[]> answer) : base("RADIO1", 9600)
            {
                _answer = answer;
            }

            public override bool IsOpen => true;
            public override bool OpenPort() => true;
            public override void ClosePort() { }
            /// <summary>
            /// Clearing the queue drops any answer bytes still unread, as a purge of a real receive
            /// buffer would.
            /// </summary>
            public override void PurgeInputBuffer() => _input.Clear();
            public override void PurgeOutputBuffer() { }

            public override int SendData(byte[] buffer, int offset, int count)
            {
                // Copies only the count bytes starting at offset, so Sent holds the frame itself
                // rather than the caller's whole buffer.
                byte[] frame = buffer.Skip(offset).Take(count).ToArray();
                Sent.Add(frame);
                foreach (byte b in _answer(frame) ?? new byte[0])
                    _input.Enqueue(b);
                return count;
            }

            public override int ReceiveData(byte[] buffer, int offset, int count)
            {
                int read = 0;
                // Once the queue is empty this returns fewer than count bytes, or zero, instead of
                // waiting. A reply cut short therefore reaches the message as a short read.
                while (read < count && _input.Count > 0)
                    buffer[offset + read++] = _input.Dequeue();
                return read;
            }
        }

        private static byte[] WithChecksum(params byte[] frame)
        {
            // The checksum is 0xFF minus the low byte of the sum of every byte before the last
            // slot. For F1 0A the sum is 0xFB, giving 0x04. The last byte passed in is a
            // placeholder and is overwritten in place.
            int sum = frame.Take(frame.Length - 1).Sum(b => b);
            frame[frame.Length - 1] = (byte)(0xFF - (sum & 0xFF));
            return frame;
        }

        private static byte[] ReadAck(byte[] data, bool goodChecksum = true)
        {
            // For 16 data bytes the length byte is 17 (0x11), which counts the data and the
            // checksum slot appended below.
            var frame = new List<byte> { 0xFF, 0x87, 0x00, (byte)(data.Length + 1) };
            frame.AddRange(data);
            frame.Add(0);
            byte[] bytes = WithChecksum(frame.ToArray());
            // Flipping the lowest bit makes the checksum differ from the computed one while the
            // frame keeps its length.
            if (!goodChecksum)
                bytes[bytes.Length - 1] ^= 0x01;
            // The radio acknowledges the command frame (0x50) before it answers.
            return new byte[] { 0x50 }.Concat(bytes).ToArray();
        }

        [Fact]
        public void SbepGetUidSendsAnExplicitReadAndTakesTheData()
        {
            // The bytes 1 to 16, so a parse that takes the wrong offset or length gives a
            // different array.
            byte[] uid = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            var pipe = new InMemoryRadioPipe(frame => ReadAck(uid));

            var message = new SBEPGetUID(pipe);
            message.ExecuteMessage();

            Assert.Equal(TetraMsgOpResult.MSG_OPOK, message.OperationResult);
            Assert.Equal(uid, message.UID);
            // [F7 07] explicit read, length 00 10, address F0 FF FF 07, checksum.
            Assert.Equal(WithChecksum(0xF7, 0x07, 0x00, 0x10, 0xF0, 0xFF, 0xFF, 0x07, 0), pipe.Sent[0]);
        }

        [Fact]
        public void SbepReplyWithBadChecksumFails()
        {
            // Only a frame whose second byte is 0x07, the explicit read the UID message sends,
            // gets an answer; any other frame gets none.
            var pipe = new InMemoryRadioPipe(frame => frame[1] == 0x07 ? ReadAck(new byte[16], false) : null);

            var message = new SBEPGetUID(pipe);
            message.ExecuteMessage();

            Assert.Equal(TetraMsgOpResult.MSG_CHECKSUMINVALID, message.OperationResult);
        }

        [Fact]
        public void AtGetRadioInfoParsesTheAtiReply()
        {
            // The reply starts with the echoed command and ends with OK. The fields are read from
            // the "Name: value" lines in between.
            string reply = "ATI\r\r\nManufacturer: ACME\r\nModel Type: T100\r\nTEI: 0123456789ABCDE\r\nISSI: 4711\r\n\r\nOK\r\n";
            var pipe = new InMemoryRadioPipe(frame => Encoding.ASCII.GetBytes(reply));

            var message = new ATGetRadioInfo(pipe);
            message.ExecuteMessage();

            // The command goes out as ATI ended by a carriage return only.
            Assert.Equal("ATI\r", Encoding.ASCII.GetString(pipe.Sent[0]));
            Assert.Equal(TetraMsgOpResult.RESULT_SUCCESS, message.OperationResult);
            Assert.Equal("ACME", message.RadioInfo.Manufacturer);
            Assert.Equal("T100", message.RadioInfo.ModelType);
            Assert.Equal("0123456789ABCDE", message.RadioInfo.TEI);
            Assert.Equal("4711", message.RadioInfo.ISSI);
        }

        [Fact]
        public void AtErrorReplyIsAnError()
        {
            // A +CME ERROR line with no OK after it is expected to give RESULT_AT_ERROR.
            var pipe = new InMemoryRadioPipe(frame => Encoding.ASCII.GetBytes("\r\n+CME ERROR: 3\r\n"));

            var message = new ATGetRadioInfo(pipe);
            message.ExecuteMessage();

            Assert.Equal(TetraMsgOpResult.RESULT_AT_ERROR, message.OperationResult);
        }

        [Fact]
        public void RpCpuIdRequestReadsTheControlHeadIds()
        {
            // 45 bytes: the 3-byte header plus the 42 body bytes given in byte 2.
            byte[] reply = new byte[45];
            reply[2] = 42; // body length after the 3-byte header
            reply[3] = 0x07;
            reply[12] = (8 << 1) | 1; // 8-byte IDs, HF control head
            reply[29] = 0x80 | 0x20 | 0x01; // valid serial number
            // These are serial bytes 1 to 7 after the flag byte. The expected strings open with 01
            // and 00, which are the flag bytes 0xA1 and 0xC0 without the high bits set above.
            for (int i = 30; i < 37; i++) reply[i] = (byte)(i - 29);
            reply[37] = 0x80 | 0x40; // die ID
            for (int i = 38; i < 45; i++) reply[i] = 0xA0;
            var pipe = new InMemoryRadioPipe(frame => reply);

            var message = new RPCPUIDRequest(pipe);
            message.ExecuteMessage();

            Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0x06 }, pipe.Sent[0]);
            Assert.Equal(TetraMsgOpResult.TETRA_RP_SUCCESS, message.OperationResult);
            Assert.Equal(RPTerminalType.RP_HF_CONTROL_HEAD, message.TerminalType);
            Assert.Equal("0101020304050607", message.ControlHeadSN);
            Assert.Equal("00A0A0A0A0A0A0A0", message.ControlHeadDieID);
        }

        [Fact]
        public void SbepExecutorSendsTheMessageAndHandsItTheReply()
        {
            // The answer is the 0x50 acknowledgement followed by F2 8A 0A and its checksum.
            // SBEPStatus is built without a pipe, so the executor does the sending.
            var pipe = new InMemoryRadioPipe(frame => new byte[] { 0x50 }.Concat(WithChecksum(0xF2, 0x8A, 0x0A, 0)).ToArray());
            var message = new SBEPStatus();

            new SbepMessageExecutor(pipe).SendAndReceiveMessage(message);

            Assert.Equal(WithChecksum(0xF1, 0x0A, 0), pipe.Sent[0]);
            Assert.Equal(TetraMsgOpResult.TETRA_SUCCESS, message.OperationResult);
            Assert.Equal(0x0A, message.Status);
        }

        [Fact]
        public void RpExecutorSendsTheMessageAndHandsItTheReply()
        {
            // 29 bytes: the 3-byte header plus the 26 body bytes given in byte 2.
            byte[] reply = new byte[29];
            reply[2] = 26;
            reply[3] = 0x07;
            reply[12] = 8 << 1; // 8-byte IDs, not a control head: bytes 13 to 28 are the die ID
            reply[13] = 0xAB;
            var pipe = new InMemoryRadioPipe(frame => reply);
            // Built without a pipe, so the message relies on RPExecutor to send it. The request
            // bytes match the ones RPCPUIDRequest(pipe) sends by itself.
            var message = new RPCPUIDRequest();

            new RPExecutor(pipe).SendAndReceiveMessage(message);

            Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0x06 }, pipe.Sent[0]);
            Assert.Equal(TetraMsgOpResult.TETRA_RP_SUCCESS, message.OperationResult);
            // Only the start is checked: 0xAB, then the zero byte that follows it.
            Assert.StartsWith("AB00", message.ControlHeadDieID);
        }

        [Fact]
        public void RpReplyCutShortIsAReceiveError()
        {
            byte[] reply = new byte[45];
            reply[2] = 42; // the header announces 42 bytes, but only 17 arrive
            reply[3] = 0x07;
            // Only the first 20 bytes are queued. ReceiveData returns short instead of blocking,
            // so the missing 25 bytes show up as a receive error rather than a hang.
            var pipe = new InMemoryRadioPipe(frame => reply.Take(20).ToArray());

            var message = new RPCPUIDRequest(pipe);
            message.ExecuteMessage();

            Assert.Equal(TetraMsgOpResult.TETRA_TL_RECEIVE_ERROR, message.OperationResult);
        }
    }
}
