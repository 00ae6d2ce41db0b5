using System;
using System.Collections.Generic;
using System.IO;
using CommonCommunicationError;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.Rcmp.XcmpComponentRead;

namespace Pritatro.Common.Communication.IshHandler
{
    /// <summary>
    /// Runs the radio's program mode, component sessions, file system and version queries
    /// through the RCMP/XCMP messages of one message executor. Transfers are cut into pieces
    /// that fit the largest packet the transport takes.
    /// </summary>
    public class IOController
    {
        /// <summary>
        /// Session flag of radio management operations (sent as 1025 and 1056).
        /// </summary>
        private const ushort RadioManagementSessionFlag = 1024;

        /// <summary>
        /// Bytes of a file piece's request that are not file data, besides its path: code (2),
        /// storage (2), offset (4), file size (4), the path's end (1) and room for the reply's code
        /// and result.
        /// </summary>
        private const int FilePieceOverhead = 16;

        private readonly IMessageExecutor executor;
        private readonly int maxPacketSize;
        private readonly CommonIshHandler ishHandler;

        /// <param name="retryDifferentialWriteNotSupported">Whether the radio is already known to
        /// reject the radio management session flags.</param>
        public IOController(IMessageExecutor executor, int maxPacketSize, bool retryDifferentialWriteNotSupported)
        {
            this.executor = executor;
            this.maxPacketSize = maxPacketSize;
            ishHandler = new CommonIshHandler(executor, maxPacketSize);
            RetryDifferentialWriteNotSupported = retryDifferentialWriteNotSupported;
        }

        /// <summary>
        /// True after the radio answered a session command with radio management flags with
        /// OpCodeNotSupported (older firmware): the caller retries with the plain flags. A session
        /// command with those flags that succeeds clears it.
        /// </summary>
        public bool RetryDifferentialWriteNotSupported { get; private set; }

        /// <summary>
        /// The last component session command sent, with its reply.
        /// </summary>
        public XcmpComponentSession SessionCommandReply { get; private set; }

        public void EnterProgramMode(byte mode, byte[] data)
        {
            SendChecked(new RcmpProgramMode(mode, data), CommonCommunicationErrorCode.ProgramModeFailed);
        }

        public void ExitProgramMode(byte mode, byte[] data)
        {
            SendChecked(new RcmpProgramMode(mode, data), CommonCommunicationErrorCode.ProgramModeFailed);
        }

        public void ComponentSession(ushort flags, ushort sessionID, out ushort firstValue, out ushort secondValue)
        {
            ComponentSession(flags, sessionID, 0, out firstValue, out secondValue);
        }

        /// <summary>
        /// Sends a session command; its reply is left in SessionCommandReply for the caller to
        /// check.
        /// </summary>
        public void ComponentSession(ushort flags, ushort sessionID, ushort previousSessionID, out ushort firstValue, out ushort secondValue)
        {
            var message = new XcmpComponentSession(flags, sessionID, previousSessionID);
            executor.SendAndReceiveMessage(message);
            SessionCommandReply = message;
            if ((flags & RadioManagementSessionFlag) != 0)
            {
                RetryDifferentialWriteNotSupported = message.ReplyResult == RcmpReplyResult.OpCodeNotSupported;
            }
            firstValue = message.FirstValue;
            secondValue = message.SecondValue;
        }

        public string QueryCodeplugVersion()
        {
            var message = new RcmpVersionInformation(VersionInfoType.RadioCodeplug);
            SendChecked(message, CommonCommunicationErrorCode.RadioIdentifyFailed);
            return message.VersionInformation;
        }

        public byte[] QueryRadioUUID()
        {
            var message = new RcmpReadUUID();
            SendChecked(message, CommonCommunicationErrorCode.RadioIdentifyFailed);
            return message.UUID;
        }

        public void ReadComponentFile(ComponentType componentType, ushort componentId, out uint fileSize, out string firmwareVersionPrefix)
        {
            var message = new XcmpComponentRead(componentType, componentId);
            SendChecked(message, CommonCommunicationErrorCode.FileOperationError);
            fileSize = message.FileSize;
            firmwareVersionPrefix = message.FirmwareVersionPrefix;
        }

        /// <summary>
        /// Reads a whole radio file piece by piece.
        /// </summary>
        public MemoryStream FileRead(ushort storageID, string path, IProgressIndicator progressIndicator)
        {
            var result = new MemoryStream();
            ushort pieceSize = PieceSize(path);
            uint fileSize;
            do
            {
                var message = new XcmpFileRead(storageID, path, (uint)result.Length, pieceSize);
                SendChecked(message, CommonCommunicationErrorCode.FileOperationError);
                fileSize = message.FileSize;
                if (message.Data.Length == 0 && result.Length < fileSize)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, path);
                }
                result.Write(message.Data, 0, message.Data.Length);
                ReportProgress(progressIndicator, result.Length, fileSize);
            }
            while (result.Length < fileSize);
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// Writes the stream's remaining bytes as a radio file, piece by piece. With verify the
        /// file's size on the radio is checked afterwards.
        /// </summary>
        public void FileWrite(ushort storageID, string path, Stream data, IProgressIndicator progressIndicator, bool verify)
        {
            if (data.CanSeek && data.Position == data.Length)
            {
                data.Position = 0;
            }
            byte[] content;
            using (var copy = new MemoryStream())
            {
                data.CopyTo(copy);
                content = copy.ToArray();
            }

            ushort pieceSize = PieceSize(path);
            int offset = 0;
            do
            {
                var piece = new byte[Math.Min(pieceSize, content.Length - offset)];
                Array.Copy(content, offset, piece, 0, piece.Length);
                SendChecked(new XcmpFileWrite(storageID, path, (uint)offset, (uint)content.Length, piece), CommonCommunicationErrorCode.FileOperationError);
                offset += piece.Length;
                ReportProgress(progressIndicator, offset, content.Length);
            }
            while (offset < content.Length);

            if (verify)
            {
                int slash = path.LastIndexOf('/');
                string directory = slash > 0 ? path.Substring(0, slash + 1) : "/";
                string name = path.Substring(slash + 1);
                FileListItemStruct written = ListDirectoryContents(storageID, directory).Find(f => f.FileName == name);
                if (written == null || written.FileSize != content.Length)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, path);
                }
            }
        }

        public List<FileListItemStruct> ListDirectoryContents(ushort storageID, string directory)
        {
            var message = new XcmpFileList(storageID, directory);
            SendChecked(message, CommonCommunicationErrorCode.FileOperationError);
            return FileListItemStruct.ParseTransferData(message.ListData);
        }

        public uint GetFreeSpace(ushort storageID, string directory)
        {
            var message = new XcmpFreeSpace(storageID, directory);
            SendChecked(message, CommonCommunicationErrorCode.FileOperationError);
            return message.FreeBytes;
        }

        public void DeleteFilesOrDirectory(ushort storageID, List<string> paths)
        {
            foreach (string path in paths)
            {
                SendChecked(new XcmpFileDelete(storageID, path), CommonCommunicationErrorCode.FileOperationError);
            }
        }

        /// <summary>
        /// Reads the given ISH items; versionString is the radio's codeplug version.
        /// </summary>
        public IshItemCollection ReadItemsByIshHeaders(IEnumerable<IshHeader> ishHeaders, out string versionString)
        {
            versionString = QueryCodeplugVersion();
            return ishHandler.ReadIshItems(ishHeaders, null);
        }

        public bool SetDownLoadTGVersion(ushort talkgroup, string version)
        {
            var message = new XcmpFirmwareDownloadConfig(talkgroup, version);
            executor.SendAndReceiveMessage(message);
            return message.ReplyResult == RcmpReplyResult.Success;
        }

        private void SendChecked(RcmpBaseMessage message, CommonCommunicationErrorCode error)
        {
            executor.SendAndReceiveMessage(message);
            if (message.ReplyResult != RcmpReplyResult.Success)
            {
                throw new CommonCommunicationException(error);
            }
        }

        private ushort PieceSize(string path)
        {
            int size = maxPacketSize - FilePieceOverhead - System.Text.Encoding.UTF8.GetByteCount(path ?? string.Empty);
            if (size <= 0)
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, path);
            }
            return (ushort)Math.Min(size, ushort.MaxValue);
        }

        private static void ReportProgress(IProgressIndicator progressIndicator, long done, long total)
        {
            if (progressIndicator != null)
            {
                progressIndicator.UpdateProgress(total == 0 ? 1.0 : (double)done / total);
            }
        }
    }
}
