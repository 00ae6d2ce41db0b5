using System;
using System.Collections.Generic;
using System.Linq;
using CommonCommunicationError;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.IshHandler
{
    /// <summary>
    /// Reads and writes codeplug ISH items with RcmpIshReadItem / RcmpIshWriteItem, an item at a
    /// time, in pieces that fit the largest packet the transport takes.
    /// </summary>
    public class CommonIshHandler
    {
        /// <summary>
        /// Bytes of an item piece's request or reply that are not item data: code and result (2),
        /// partition (1), type (2), id (2), item size (2), offset (2), length (2) and spare.
        /// </summary>
        private const int ItemPieceOverhead = 16;

        private readonly IMessageExecutor executor;
        private readonly ushort pieceSize;

        public CommonIshHandler(IMessageExecutor executor, int maxPacketSize)
        {
            if (maxPacketSize <= ItemPieceOverhead)
            {
                throw new ArgumentOutOfRangeException("maxPacketSize");
            }
            this.executor = executor;
            pieceSize = (ushort)Math.Min(maxPacketSize - ItemPieceOverhead, ushort.MaxValue);
        }

        /// <summary>
        /// Reads every given item; an item the radio does not answer fails the read.
        /// </summary>
        public IshItemCollection ReadIshItems(IEnumerable<IshHeader> ishHeaders, IProgressIndicator progressIndicator)
        {
            List<IshHeader> headers = ishHeaders.ToList();
            var items = new IshItemCollection();
            for (int i = 0; i < headers.Count; i++)
            {
                byte[] data = ReadItem(headers[i]);
                if (data == null)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.IshReadFailed,
                        string.Format("partition {0:X2}, type {1}, id {2}", headers[i].PartitionNumber, headers[i].IshType, headers[i].IshID));
                }
                items.Add(headers[i], new IshItem(data));
                ReportProgress(progressIndicator, i + 1, headers.Count);
            }
            return items;
        }

        /// <summary>
        /// Reads the single-instance items (id 0) of the given types from each partition; a type
        /// the radio does not hold is skipped.
        /// </summary>
        public IshItemCollection ReadCodeplug(byte[] partitions, IProgressIndicator progressIndicator, List<ushort> itemTypes)
        {
            var items = new IshItemCollection();
            int total = partitions.Length * itemTypes.Count;
            int done = 0;
            foreach (byte partition in partitions)
            {
                foreach (ushort type in itemTypes)
                {
                    var header = new IshHeader(partition, type, 0);
                    byte[] data = ReadItem(header);
                    if (data != null)
                    {
                        items.Add(header, new IshItem(data));
                    }
                    ReportProgress(progressIndicator, ++done, total);
                }
            }
            return items;
        }

        /// <summary>
        /// Writes every item. With throwOnError a failed item stops the write; otherwise it is
        /// logged and the others are still written.
        /// </summary>
        public void WriteIshItems(IshItemCollection ishItems, IProgressIndicator progressIndicator, bool throwOnError)
        {
            int done = 0;
            foreach (KeyValuePair<IshHeader, IshItem> item in ishItems)
            {
                if (!WriteItem(item.Key, item.Value.Data ?? new byte[0]))
                {
                    string where = string.Format("partition {0:X2}, type {1}, id {2}", item.Key.PartitionNumber, item.Key.IshType, item.Key.IshID);
                    if (throwOnError)
                    {
                        throw new CommonCommunicationException(CommonCommunicationErrorCode.IshWriteFailed, where);
                    }
                    TraceLogger.Instance.WriteError("ISH item write failed: {0}", where);
                }
                ReportProgress(progressIndicator, ++done, ishItems.Count);
            }
        }

        /// <summary>
        /// The item's bytes, or null when the radio does not answer with it.
        /// </summary>
        private byte[] ReadItem(IshHeader header)
        {
            var data = new List<byte>();
            int itemSize;
            do
            {
                var message = new RcmpIshReadItem(header, (ushort)data.Count, pieceSize);
                executor.SendAndReceiveMessage(message);
                if (message.ReplyResult != RcmpReplyResult.Success || (message.Data.Length == 0 && data.Count < message.ItemSize))
                {
                    return null;
                }
                itemSize = message.ItemSize;
                data.AddRange(message.Data);
            }
            while (data.Count < itemSize);
            return data.ToArray();
        }

        private bool WriteItem(IshHeader header, byte[] data)
        {
            int offset = 0;
            do
            {
                var piece = new byte[Math.Min(pieceSize, data.Length - offset)];
                Array.Copy(data, offset, piece, 0, piece.Length);
                var message = new RcmpIshWriteItem(header, (ushort)data.Length, (ushort)offset, piece);
                executor.SendAndReceiveMessage(message);
                if (message.ReplyResult != RcmpReplyResult.Success)
                {
                    return false;
                }
                offset += piece.Length;
            }
            while (offset < data.Length);
            return true;
        }

        private static void ReportProgress(IProgressIndicator progressIndicator, int done, int total)
        {
            if (progressIndicator != null)
            {
                progressIndicator.UpdateProgress(total == 0 ? 1.0 : (double)done / total);
            }
        }
    }
}
