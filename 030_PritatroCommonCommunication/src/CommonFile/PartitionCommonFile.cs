using System;
using System.Collections.Generic;
using System.IO;
using CommonCommunicationError;
using Pritatro.Common.Communication.Pba;

namespace Pritatro.Common.Communication.CommonFile
{
    /// <summary>
    /// The codeplug file a radio keeps in its file system ("1_2_1.cmp"): the header
    /// (CodeplugCommFileHeader: version, full/differential, level), the number of partitions
    /// (two bytes), and for each partition its id (one byte) and number of blocks (two bytes),
    /// and for each block its type and id (two bytes each), its length (four bytes) and its
    /// bytes. Numbers are written high byte first. With a CRC, a CRC-16 of everything before it
    /// ends the file.
    /// </summary>
    public class PartitionCommonFile
    {
        private readonly bool withCrc;

        public PartitionCommonFile(bool withCrc)
        {
            this.withCrc = withCrc;
        }

        /// <summary>
        /// The header read by the last Deserialize.
        /// </summary>
        public CodeplugCommFileHeader Header { get; private set; }

        /// <summary>
        /// The codeplug partitions of the PBA as a file; a null header writes the default one.
        /// </summary>
        public byte[] Serialize(CodeplugCommFileHeader header, PbaObject pba)
        {
            header = header ?? new CodeplugCommFileHeader();
            List<DataPartition> partitions = pba.CodeplugData.DataPartitions;
            using (var stream = new MemoryStream())
            {
                stream.WriteByte(header.HeaderVer);
                stream.WriteByte((byte)header.FullDelta);
                stream.WriteByte((byte)header.Level);
                WriteNumber(stream, (uint)partitions.Count, 2);
                foreach (DataPartition partition in partitions)
                {
                    stream.WriteByte(partition.PartitionID);
                    WriteNumber(stream, (uint)partition.DataBlocks.Count, 2);
                    foreach (DataBlock block in partition.DataBlocks)
                    {
                        byte[] value = block.PacketValue ?? new byte[0];
                        WriteNumber(stream, block.BlockType, 2);
                        WriteNumber(stream, block.BlockID, 2);
                        WriteNumber(stream, (uint)value.Length, 4);
                        stream.Write(value, 0, value.Length);
                    }
                }
                if (withCrc)
                {
                    byte[] body = stream.ToArray();
                    uint crc = 0;
                    WriteNumber(stream, RcmpBaseMessage.CalculateCRC16(ref crc, body, 0, body.Length), 2);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A PBA holding the file's partitions; a file cut short or with a wrong CRC throws
        /// FileOperationError.
        /// </summary>
        public PbaObject Deserialize(byte[] data)
        {
            int end = data.Length;
            if (withCrc)
            {
                if (end < 2)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, "codeplug file too short");
                }
                end -= 2;
                uint crc = 0;
                RcmpBaseMessage.CalculateCRC16(ref crc, data, 0, end);
                if (crc != (uint)((data[end] << 8) | data[end + 1]))
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, "codeplug file CRC mismatch");
                }
            }

            int position = 0;
            Header = new CodeplugCommFileHeader
            {
                HeaderVer = ReadByte(data, ref position, end),
                FullDelta = (FullDeltaCodeplug)ReadByte(data, ref position, end),
                Level = (InfoLevel)ReadByte(data, ref position, end),
            };
            var pba = new PbaObject();
            int partitionCount = (int)ReadNumber(data, ref position, end, 2);
            for (int p = 0; p < partitionCount; p++)
            {
                var partition = new DataPartition
                {
                    PartitionID = ReadByte(data, ref position, end),
                    PartitionName = "NoDefined",
                };
                int blockCount = (int)ReadNumber(data, ref position, end, 2);
                for (int b = 0; b < blockCount; b++)
                {
                    var block = new DataBlock
                    {
                        BlockType = (ushort)ReadNumber(data, ref position, end, 2),
                        BlockID = (ushort)ReadNumber(data, ref position, end, 2),
                    };
                    int length = (int)ReadNumber(data, ref position, end, 4);
                    if (length < 0 || position + length > end)
                    {
                        throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, "codeplug file cut short");
                    }
                    block.PacketValue = new byte[length];
                    Array.Copy(data, position, block.PacketValue, 0, length);
                    block.LegthInBits = length * 8;
                    position += length;
                    partition.DataBlocks.Add(block);
                }
                pba.CodeplugData.DataPartitions.Add(partition);
            }
            return pba;
        }

        private static void WriteNumber(Stream stream, uint value, int size)
        {
            for (int shift = (size - 1) * 8; shift >= 0; shift -= 8)
            {
                stream.WriteByte((byte)(value >> shift));
            }
        }

        private static byte ReadByte(byte[] data, ref int position, int end)
        {
            return (byte)ReadNumber(data, ref position, end, 1);
        }

        private static uint ReadNumber(byte[] data, ref int position, int end, int size)
        {
            if (position + size > end)
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.FileOperationError, "codeplug file cut short");
            }
            uint value = 0;
            for (int i = 0; i < size; i++)
            {
                value = (value << 8) | data[position++];
            }
            return value;
        }
    }
}
