using System;
using System.Collections.Generic;
using System.Text;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Reads the radio's security key; the reply data is the key.
    /// </summary>
    public class RcmpReadRadioKey : RcmpBaseMessage
    {
        public RcmpReadRadioKey()
            : base(RcmpOpCode.ReadRadioKey)
        {
        }

        public byte[] RadioKey { get; private set; }

        protected override void ParseReplyData(byte[] data)
        {
            RadioKey = data;
        }
    }

    /// <summary>
    /// Unlocks the radio for writing with the encrypted radio key.
    /// </summary>
    public class RcmpUnlockSecurity : RcmpBaseMessage
    {
        private readonly byte[] encryptedKey;

        public RcmpUnlockSecurity(byte[] encryptedKey)
            : base(RcmpOpCode.UnlockSecurity)
        {
            this.encryptedKey = encryptedKey;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.AddRange(encryptedKey);
        }
    }

    /// <summary>
    /// Unlocks one ISH partition (e.g. 0xD4) of an unlocked radio.
    /// </summary>
    public class RcmpIshUnlockPartition : RcmpBaseMessage
    {
        private readonly byte partition;

        public RcmpIshUnlockPartition(byte partition)
            : base(RcmpOpCode.IshUnlockPartition)
        {
            this.partition = partition;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add(partition);
        }
    }

    /// <summary>
    /// Operation 0x00 reads the model number; any other operation writes the given one. The
    /// reply data is the model number in ASCII.
    /// </summary>
    public class RcmpReadWriteModelNumber : RcmpBaseMessage
    {
        private readonly byte operation;
        private readonly string newModelNumber;

        public RcmpReadWriteModelNumber(byte operation, string modelNumber)
            : base(RcmpOpCode.ReadWriteModelNumber)
        {
            this.operation = operation;
            newModelNumber = modelNumber;
        }

        public string ModelNumber { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add(operation);
            if (newModelNumber != null)
            {
                buffer.AddRange(Encoding.ASCII.GetBytes(newModelNumber));
            }
        }

        protected override void ParseReplyData(byte[] data)
        {
            ModelNumber = Encoding.ASCII.GetString(data).TrimEnd('\0');
        }
    }

    /// <summary>
    /// Reads the serial number as characters or the encrypted serial number (ESN) as raw bytes;
    /// a serial number given is written.
    /// </summary>
    public class RcmpReadWriteSerialNumber : RcmpBaseMessage
    {
        private readonly SerialNumberOperationType operation;
        private readonly string newSerialNumber;

        public RcmpReadWriteSerialNumber(SerialNumberOperationType operation, string serialNumber)
            : base(RcmpOpCode.ReadWriteSerialNumber)
        {
            this.operation = operation;
            newSerialNumber = serialNumber;
        }

        public string SerialNumber { get; private set; }

        public byte[] SerialRawBytes { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)operation);
            if (newSerialNumber != null)
            {
                buffer.AddRange(Encoding.ASCII.GetBytes(newSerialNumber));
            }
        }

        protected override void ParseReplyData(byte[] data)
        {
            SerialRawBytes = data;
            SerialNumber = Encoding.ASCII.GetString(data).TrimEnd('\0');
        }
    }

    /// <summary>
    /// Reads the radio's 16-byte UUID.
    /// </summary>
    public class RcmpReadUUID : RcmpBaseMessage
    {
        public RcmpReadUUID()
            : base(RcmpOpCode.ReadUUID)
        {
        }

        public byte[] UUID { get; private set; }

        protected override void ParseReplyData(byte[] data)
        {
            UUID = data;
        }
    }

    /// <summary>
    /// Reads one version string. The ASCII text is kept as received, padding included.
    /// </summary>
    public class RcmpVersionInformation : RcmpBaseMessage
    {
        private readonly VersionInfoType versionType;

        public RcmpVersionInformation(VersionInfoType versionType)
            : base(RcmpOpCode.VersionInformation)
        {
            this.versionType = versionType;
        }

        public string VersionInformation { get; protected set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)versionType);
        }

        protected override void ParseReplyData(byte[] data)
        {
            VersionInformation = Encoding.ASCII.GetString(data);
        }
    }

    /// <summary>
    /// Reads a version held as binary (e.g. the codeplug session ID) and gives it as upper-case
    /// hexadecimal.
    /// </summary>
    public class RcmpHexVersionInformation : RcmpVersionInformation
    {
        public RcmpHexVersionInformation(VersionInfoType versionType)
            : base(versionType)
        {
        }

        protected override void ParseReplyData(byte[] data)
        {
            VersionInformation = BitConverter.ToString(data).Replace("-", string.Empty);
        }
    }

    /// <summary>
    /// Reads one radio status condition; Status holds the reply bytes.
    /// </summary>
    public class RcmpRadioStatus : RcmpBaseMessage
    {
        private readonly RadioStatusCondition condition;

        public RcmpRadioStatus(RadioStatusCondition condition)
            : base(RcmpOpCode.RadioStatus)
        {
            this.condition = condition;
        }

        public byte[] Status { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)condition);
        }

        protected override void ParseReplyData(byte[] data)
        {
            Status = data;
        }
    }

    /// <summary>
    /// Erases flash from the start address to the end address.
    /// </summary>
    public class RcmpEraseFlash : RcmpBaseMessage
    {
        private readonly uint startAddress;
        private readonly uint endAddress;

        public RcmpEraseFlash(uint startAddress, uint endAddress)
            : base(RcmpOpCode.EraseFlash)
        {
            this.startAddress = startAddress;
            this.endAddress = endAddress;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt32(buffer, startAddress);
            AppendUInt32(buffer, endAddress);
        }
    }

    /// <summary>
    /// Writes byteCount bytes of data to memory at the address.
    /// </summary>
    public class RcmpWriteMemory : RcmpBaseMessage
    {
        private readonly uint address;
        private readonly ushort byteCount;
        private readonly byte[] data;

        public RcmpWriteMemory(uint address, ushort byteCount, byte[] data)
            : base(RcmpOpCode.WriteMemory)
        {
            this.address = address;
            this.byteCount = byteCount;
            this.data = data;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt32(buffer, address);
            AppendUInt16(buffer, byteCount);
            for (int i = 0; i < byteCount; i++)
            {
                buffer.Add(data[i]);
            }
        }
    }

    /// <summary>
    /// Enters or leaves program mode: the mode byte says which (IOController's callers use 0, 4
    /// and 5 to enter, 1 and 6 to leave), followed by the mode's data (inactivity timer or
    /// checksum).
    /// </summary>
    public class RcmpProgramMode : RcmpBaseMessage
    {
        private readonly byte mode;
        private readonly byte[] data;

        public RcmpProgramMode(byte mode, byte[] data)
            : base(RcmpOpCode.ProgramMode)
        {
            this.mode = mode;
            this.data = data;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add(mode);
            if (data != null)
            {
                buffer.AddRange(data);
            }
        }
    }

    /// <summary>
    /// Reads up to length bytes of one ISH item from offset. The reply gives the item's full
    /// size (two bytes) and the bytes read.
    /// </summary>
    public class RcmpIshReadItem : RcmpBaseMessage
    {
        private readonly IshHeader header;
        private readonly ushort offset;
        private readonly ushort length;

        public RcmpIshReadItem(IshHeader header, ushort offset, ushort length)
            : base(RcmpOpCode.IshReadItem)
        {
            this.header = header;
            this.offset = offset;
            this.length = length;
        }

        public ushort ItemSize { get; private set; }

        public byte[] Data { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add(header.PartitionNumber);
            AppendUInt16(buffer, header.IshType);
            AppendUInt16(buffer, header.IshID);
            AppendUInt16(buffer, offset);
            AppendUInt16(buffer, length);
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length < 2)
            {
                ReplyResult = RcmpReplyResult.OperationFailed;
                return;
            }
            ItemSize = ReadUInt16(data, 0);
            Data = new byte[data.Length - 2];
            Array.Copy(data, 2, Data, 0, Data.Length);
        }
    }

    /// <summary>
    /// Writes one piece of an ISH item of itemSize bytes, starting at offset.
    /// </summary>
    public class RcmpIshWriteItem : RcmpBaseMessage
    {
        private readonly IshHeader header;
        private readonly ushort itemSize;
        private readonly ushort offset;
        private readonly byte[] data;

        public RcmpIshWriteItem(IshHeader header, ushort itemSize, ushort offset, byte[] data)
            : base(RcmpOpCode.IshWriteItem)
        {
            this.header = header;
            this.itemSize = itemSize;
            this.offset = offset;
            this.data = data;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add(header.PartitionNumber);
            AppendUInt16(buffer, header.IshType);
            AppendUInt16(buffer, header.IshID);
            AppendUInt16(buffer, itemSize);
            AppendUInt16(buffer, offset);
            buffer.AddRange(data);
        }
    }
}

namespace Pritatro.Common.Communication.Rcmp
{
    /// <summary>
    /// A message whose request bytes the caller gives whole (the first byte is its RCMP code);
    /// ReplyBuffer keeps the whole reply, which the caller checks itself. ReplyResult is Success
    /// when the reply answers the request's code.
    /// </summary>
    public class CustomRcmpMessage : RcmpBaseMessage
    {
        private readonly byte[] request;

        public CustomRcmpMessage(byte[] request)
            : base((RcmpOpCode)request[0])
        {
            this.request = request;
        }

        public byte[] ReplyBuffer { get; private set; }

        public override byte[] GetRequestBytes()
        {
            return (byte[])request.Clone();
        }

        public override void DecodeReplyMessage(byte[] replyBuffer, int offset, int length)
        {
            ReplyBuffer = new byte[length];
            Array.Copy(replyBuffer, offset, ReplyBuffer, 0, length);
            ReplyResult = length > 0 && ReplyBuffer[0] == (request[0] | 0x80) ? RcmpReplyResult.Success : RcmpReplyResult.OperationFailed;
        }
    }
}
