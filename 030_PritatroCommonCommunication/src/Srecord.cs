using System;
using System.Collections.Generic;
using System.Globalization;
using GeneralError;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// One data record of an S-record image.
    /// </summary>
    internal sealed class SrecData
    {
        private readonly byte[] data;

        public SrecData(SrecType type, uint address, byte[] data)
        {
            Type = type;
            Address = address;
            // Stored without copying; GetData hands out copies, so only this constructor's caller
            // can still change the bytes.
            this.data = data;
        }

        public SrecType Type { get; private set; }

        public uint Address { get; private set; }

        public int DataLen
        {
            get { return data.Length; }
        }

        public byte[] GetData()
        {
            return (byte[])data.Clone();
        }
    }

    /// <summary>
    /// An S-record image (lines "S" + type + byte count + address + data + checksum, in hex) read
    /// into its data records.
    /// </summary>
    internal sealed class Srecord : IDisposable
    {
        public Srecord()
        {
            DataRecords = new List<SrecData>();
        }

        public List<SrecData> DataRecords { get; private set; }

        /// <summary>
        /// Lowest address holding data.
        /// </summary>
        public uint AddressLow { get; private set; }

        /// <summary>
        /// Highest address holding data.
        /// </summary>
        public uint AddressHigh { get; private set; }

        /// <summary>
        /// Number of data bytes of the S3 records.
        /// </summary>
        public long MaxDataSize { get; private set; }

        /// <summary>
        /// Reads the image text. With merge, records that follow each other in memory are joined
        /// into records of up to maxDataPayload bytes. A line that is not a valid record (bad hex,
        /// length or checksum) throws BadInputParam.
        /// </summary>
        public void LoadData(string srecText, int maxDataPayload, bool merge)
        {
            DataRecords.Clear();
            // Starts at the top so the first record's address wins Math.Min; it is set back to 0
            // below when no record was read.
            AddressLow = uint.MaxValue;
            AddressHigh = 0;
            MaxDataSize = 0;
            string[] lines = srecText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string rawLine in lines)
            {
                string line = rawLine.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                SrecData record = ParseLine(line);
                if (record == null)
                {
                    continue;
                }
                // A payload of 0 tells AddRecord never to join.
                AddRecord(record, merge ? maxDataPayload : 0);
                if (record.Type == SrecType.S3)
                {
                    // Counts each line's own bytes, so the total is the same with or without
                    // merge; S1 and S2 data is not counted.
                    MaxDataSize += record.DataLen;
                }
                AddressLow = Math.Min(AddressLow, record.Address);
                // Last byte covered: 16 bytes at 0x1000 end at 0x100F.
                AddressHigh = Math.Max(AddressHigh, record.Address + (uint)record.DataLen - 1);
            }
            if (DataRecords.Count == 0)
            {
                AddressLow = 0;
            }
        }

        public void Dispose()
        {
            DataRecords.Clear();
        }

        private void AddRecord(SrecData record, int maxDataPayload)
        {
            if (maxDataPayload > 0 && DataRecords.Count > 0)
            {
                SrecData last = DataRecords[DataRecords.Count - 1];
                // Only the last record can grow. Example: 16 bytes at 0x1000, then 16 at 0x1010,
                // with a payload of 32, become one 32-byte record at 0x1000; a third at 0x1020
                // starts a new one.
                if (last.Type == record.Type && last.Address + (uint)last.DataLen == record.Address
                    && last.DataLen + record.DataLen <= maxDataPayload)
                {
                    var joined = new byte[last.DataLen + record.DataLen];
                    Array.Copy(last.GetData(), joined, last.DataLen);
                    Array.Copy(record.GetData(), 0, joined, last.DataLen, record.DataLen);
                    DataRecords[DataRecords.Count - 1] = new SrecData(last.Type, last.Address, joined);
                    return;
                }
            }
            DataRecords.Add(record);
        }

        /// <summary>
        /// The data record of a line, or null for header, count and start records.
        /// </summary>
        private static SrecData ParseLine(string line)
        {
            // "S", the type digit and whole hex pairs always give an even length; under 4 there is
            // no count byte.
            if (line.Length < 4 || line[0] != 'S' || (line.Length % 2) != 0)
            {
                throw new GeneralException(GeneralErrorCode.BadInputParam, line);
            }
            int typeDigit = line[1] - '0';
            int addressLength;
            switch (typeDigit)
            {
                case 1: addressLength = 2; break;
                case 2: addressLength = 3; break;
                case 3: addressLength = 4; break;
                case 0: case 5: case 9: addressLength = 2; break;
                case 6: case 8: addressLength = 3; break;
                case 7: addressLength = 4; break;
                default: throw new GeneralException(GeneralErrorCode.BadInputParam, line);
            }

            var bytes = new byte[(line.Length - 2) / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(line.Substring(2 + i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    throw new GeneralException(GeneralErrorCode.BadInputParam, line);
                }
            }
            int count = bytes[0];
            // The count covers address, data and checksum: S1 count 0x13 is 2 address bytes, 16
            // data bytes and 1 checksum. A record may hold no data.
            if (count != bytes.Length - 1 || count < addressLength + 1)
            {
                throw new GeneralException(GeneralErrorCode.BadInputParam, line);
            }
            int sum = 0;
            for (int i = 0; i < bytes.Length - 1; i++)
            {
                sum += bytes[i];
            }
            // The checksum is the ones' complement of the low byte of the sum of count, address
            // and data.
            if ((byte)~sum != bytes[bytes.Length - 1])
            {
                throw new GeneralException(GeneralErrorCode.BadInputParam, line);
            }
            // Header, count and start records are checked above but not kept.
            if (typeDigit < 1 || typeDigit > 3)
            {
                return null;
            }

            uint address = 0;
            for (int i = 1; i <= addressLength; i++)
            {
                address = (address << 8) | bytes[i];
            }
            var data = new byte[count - addressLength - 1];
            Array.Copy(bytes, 1 + addressLength, data, 0, data.Length);
            return new SrecData((SrecType)typeDigit, address, data);
        }
    }
}
