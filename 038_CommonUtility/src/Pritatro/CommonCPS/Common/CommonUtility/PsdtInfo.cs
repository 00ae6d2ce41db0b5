/*
 * Decodes a raw PSDT file as ASCII text and pulls a three-part version and a partition-layout byte
 * from fixed two-character hex fields. Equality and hashing use only those two values, and the
 * text form adds the file's first line.
 */
using System;
using System.Globalization;
using System.Text;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    public class PsdtInfo
    {
        public Version Version { get; private set; }
        public byte PartitionLayout { get; private set; }
        public string FileData { get; private set; }
        public string FileDataFirstLine { get; private set; }

        public PsdtInfo(byte[] fileData)
        {
            this.FileData = Encoding.ASCII.GetString(fileData);
            // Offsets 30, 32 and 34 give major, minor and build, so fields "02", "08" and "05"
            // yield version 2.8.5.
            this.Version = new Version(ParseNumber(this.FileData, 30), ParseNumber(this.FileData, 32), ParseNumber(this.FileData, 34));
            this.PartitionLayout = ParseNumber(this.FileData, 66);
            this.FileDataFirstLine = string.Empty;
            if (!string.IsNullOrEmpty(FileData))
            {
                var lineBreakIndex = FileData.IndexOf(Environment.NewLine);
                if (lineBreakIndex > 0)
                {
                    this.FileDataFirstLine = FileData.Substring(0, lineBreakIndex);
                }
            }
        }

        public override bool Equals(object obj)
        {
            var info = obj as PsdtInfo;
            // FileData is ignored, so two files with the same version and layout are equal even if
            // the rest of their text differs.
            return (info != null) && this.Version == info.Version && this.PartitionLayout == info.PartitionLayout;
        }

        public override int GetHashCode()
        {
            return this.Version.GetHashCode() ^ this.PartitionLayout;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"{this.Version}\tPartitionLayout: 0x{this.PartitionLayout.ToString("X").PadLeft(2, '0') }")
                    + FormattableString.Invariant($" or 0b{Convert.ToString(this.PartitionLayout, 2).PadLeft(8, '0')}\r\n{FileDataFirstLine}");
        }

        /// <summary>
        /// Reads two hex characters at offset, so "0A" gives 10. A field that is not hex gives 0,
        /// while text shorter than offset + 2 makes Substring throw.
        /// </summary>
        private static byte ParseNumber(string dataString, int offset)
        {
            byte.TryParse(dataString.Substring(offset, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var number);
            return number;
        }
    }
}
