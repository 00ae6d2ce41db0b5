using System;
using System.Collections.Generic;
using System.Text;
using Pritatro.Common.Communication.Rcmp.XcmpComponentRead;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Several messages sent as one request. The request holds a flag byte (1: the radio goes on
    /// after a message fails), the number of messages and each message as its length (two bytes)
    /// and bytes; the reply holds the number of replies and each reply the same way, and each
    /// reply is handed to its message, so every message keeps its own ReplyResult.
    /// </summary>
    public class XcmpSuperBundle : RcmpBaseMessage
    {
        private readonly bool continueOnError;
        private readonly List<RcmpBaseMessage> messages = new List<RcmpBaseMessage>();

        public XcmpSuperBundle(bool continueOnError)
            : base(XcmpOpCode.SuperBundle)
        {
            this.continueOnError = continueOnError;
        }

        public void AddRcmpMessage(RcmpBaseMessage message)
        {
            messages.Add(message);
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)(continueOnError ? 1 : 0));
            buffer.Add((byte)messages.Count);
            foreach (RcmpBaseMessage message in messages)
            {
                byte[] request = message.GetRequestBytes();
                AppendUInt16(buffer, (ushort)request.Length);
                buffer.AddRange(request);
            }
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length < 1)
            {
                return;
            }
            int count = Math.Min(data[0], messages.Count);
            int offset = 1;
            for (int i = 0; i < count && offset + 2 <= data.Length; i++)
            {
                int length = ReadUInt16(data, offset);
                offset += 2;
                if (offset + length > data.Length)
                {
                    break;
                }
                messages[i].DecodeReplyMessage(data, offset, length);
                offset += length;
            }
        }
    }

    /// <summary>
    /// Asks the radio's update control for one value (download percent, active partition, eraser
    /// progress) or has it act (decompress, apply); Value is the byte the radio answers.
    /// </summary>
    public class XcmpRadioUpdateControl : RcmpBaseMessage
    {
        private readonly UpdateControlAction action;
        private readonly byte type;

        public XcmpRadioUpdateControl(UpdateControlAction action)
            : this(action, 0)
        {
        }

        public XcmpRadioUpdateControl(UpdateControlAction action, byte type)
            : base(XcmpOpCode.RadioUpdateControl)
        {
            this.action = action;
            this.type = type;
        }

        public byte Value { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)action);
            buffer.Add(type);
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length > 0)
            {
                Value = data[0];
            }
        }
    }

    /// <summary>
    /// An action on PSDT regions named by their four-character resource ids (e.g. "CPSA",
    /// "SECB"); GET_REGION_ADDRESS answers the region's address.
    /// </summary>
    public class XcmpPsdtAccess : RcmpBaseMessage
    {
        private readonly PsdtAccessAction action;
        private readonly string sourceResource;
        private readonly string destinationResource;

        public XcmpPsdtAccess(PsdtAccessAction action, string sourceResource, string destinationResource)
            : base(XcmpOpCode.PsdtAccess)
        {
            this.action = action;
            this.sourceResource = sourceResource;
            this.destinationResource = destinationResource;
        }

        public uint PsdtAddress { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)action);
            buffer.AddRange(ResourceId(sourceResource));
            buffer.AddRange(ResourceId(destinationResource));
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length >= 4)
            {
                PsdtAddress = ReadUInt32(data, 0);
            }
        }

        private static byte[] ResourceId(string resource)
        {
            var id = new byte[4];
            byte[] text = Encoding.ASCII.GetBytes(resource ?? string.Empty);
            Array.Copy(text, id, Math.Min(text.Length, id.Length));
            return id;
        }
    }

    /// <summary>
    /// Opens, closes or changes a component (codeplug) session. The reply gives two values: an
    /// error code or block bitmap and a block id or access point.
    /// </summary>
    public class XcmpComponentSession : RcmpBaseMessage
    {
        private readonly ushort flags;
        private readonly ushort sessionID;
        private readonly ushort previousSessionID;

        public XcmpComponentSession(ushort flags, ushort sessionID, ushort previousSessionID)
            : base(XcmpOpCode.ComponentSession)
        {
            this.flags = flags;
            this.sessionID = sessionID;
            this.previousSessionID = previousSessionID;
        }

        public ushort FirstValue { get; private set; }

        public ushort SecondValue { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, flags);
            AppendUInt16(buffer, sessionID);
            AppendUInt16(buffer, previousSessionID);
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length >= 4)
            {
                FirstValue = ReadUInt16(data, 0);
                SecondValue = ReadUInt16(data, 2);
            }
        }
    }

    /// <summary>
    /// Describes a component file: its size (four bytes) and the firmware version prefix that
    /// follows as ASCII.
    /// </summary>
    public class XcmpComponentRead : RcmpBaseMessage
    {
        private readonly ComponentType componentType;
        private readonly ushort componentId;

        public XcmpComponentRead(ComponentType componentType, ushort componentId)
            : base(XcmpOpCode.ComponentRead)
        {
            this.componentType = componentType;
            this.componentId = componentId;
        }

        public uint FileSize { get; private set; }

        public string FirmwareVersionPrefix { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            buffer.Add((byte)componentType);
            AppendUInt16(buffer, componentId);
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length < 4)
            {
                ReplyResult = RcmpReplyResult.OperationFailed;
                return;
            }
            FileSize = ReadUInt32(data, 0);
            FirmwareVersionPrefix = Encoding.ASCII.GetString(data, 4, data.Length - 4);
        }
    }

    /// <summary>
    /// Reads up to maxLength bytes of a radio file from offset. The reply gives the file's size
    /// (four bytes) and the bytes read.
    /// </summary>
    public class XcmpFileRead : RcmpBaseMessage
    {
        private readonly ushort storageID;
        private readonly string path;
        private readonly uint offset;
        private readonly ushort maxLength;

        public XcmpFileRead(ushort storageID, string path, uint offset, ushort maxLength)
            : base(XcmpOpCode.FileRead)
        {
            this.storageID = storageID;
            this.path = path;
            this.offset = offset;
            this.maxLength = maxLength;
        }

        public uint FileSize { get; private set; }

        public byte[] Data { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, storageID);
            AppendUInt32(buffer, offset);
            AppendUInt16(buffer, maxLength);
            AppendString(buffer, path);
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length < 4)
            {
                ReplyResult = RcmpReplyResult.OperationFailed;
                return;
            }
            FileSize = ReadUInt32(data, 0);
            Data = new byte[data.Length - 4];
            Array.Copy(data, 4, Data, 0, Data.Length);
        }
    }

    /// <summary>
    /// Writes one piece of a radio file of fileSize bytes, starting at offset; the piece at
    /// offset 0 creates or replaces the file.
    /// </summary>
    public class XcmpFileWrite : RcmpBaseMessage
    {
        private readonly ushort storageID;
        private readonly string path;
        private readonly uint offset;
        private readonly uint fileSize;
        private readonly byte[] data;

        public XcmpFileWrite(ushort storageID, string path, uint offset, uint fileSize, byte[] data)
            : base(XcmpOpCode.FileWrite)
        {
            this.storageID = storageID;
            this.path = path;
            this.offset = offset;
            this.fileSize = fileSize;
            this.data = data;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, storageID);
            AppendUInt32(buffer, offset);
            AppendUInt32(buffer, fileSize);
            AppendString(buffer, path);
            buffer.AddRange(data);
        }
    }

    /// <summary>
    /// Lists a radio directory; the reply data is the list in the form
    /// FileListItemStruct.ParseTransferData reads.
    /// </summary>
    public class XcmpFileList : RcmpBaseMessage
    {
        private readonly ushort storageID;
        private readonly string directory;

        public XcmpFileList(ushort storageID, string directory)
            : base(XcmpOpCode.FileList)
        {
            this.storageID = storageID;
            this.directory = directory;
        }

        public byte[] ListData { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, storageID);
            AppendString(buffer, directory);
        }

        protected override void ParseReplyData(byte[] data)
        {
            ListData = data;
        }
    }

    /// <summary>
    /// Deletes a radio file or directory.
    /// </summary>
    public class XcmpFileDelete : RcmpBaseMessage
    {
        private readonly ushort storageID;
        private readonly string path;

        public XcmpFileDelete(ushort storageID, string path)
            : base(XcmpOpCode.FileDelete)
        {
            this.storageID = storageID;
            this.path = path;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, storageID);
            AppendString(buffer, path);
        }
    }

    /// <summary>
    /// Asks how many bytes are free for a radio directory (four bytes).
    /// </summary>
    public class XcmpFreeSpace : RcmpBaseMessage
    {
        private readonly ushort storageID;
        private readonly string directory;

        public XcmpFreeSpace(ushort storageID, string directory)
            : base(XcmpOpCode.FreeSpace)
        {
            this.storageID = storageID;
            this.directory = directory;
        }

        public uint FreeBytes { get; private set; }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, storageID);
            AppendString(buffer, directory);
        }

        protected override void ParseReplyData(byte[] data)
        {
            if (data.Length >= 4)
            {
                FreeBytes = ReadUInt32(data, 0);
            }
        }
    }

    /// <summary>
    /// Sets the talkgroup and firmware version of an over-the-air firmware download.
    /// </summary>
    public class XcmpFirmwareDownloadConfig : RcmpBaseMessage
    {
        private readonly ushort talkgroup;
        private readonly string version;

        public XcmpFirmwareDownloadConfig(ushort talkgroup, string version)
            : base(XcmpOpCode.FirmwareDownloadConfig)
        {
            this.talkgroup = talkgroup;
            this.version = version;
        }

        protected override void AppendParameters(List<byte> buffer)
        {
            AppendUInt16(buffer, talkgroup);
            AppendString(buffer, version);
        }
    }
}
