/*
 * Holds one difference found when comparing a source byte block with a target byte block at a
 * given path and offset, and renders it as text. The second constructor derives a byte Mask from a
 * bit position and width. Description and Summary use that mask to choose between showing whole
 * bytes and also the extracted bit-field value. When the two arrays differ in length, or one is
 * null, both properties fall back to printing lengths instead of bytes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BL.Utility
{
    public class PBAComparePathResult
    {
        /// <summary>
        /// Stores the values as given without copying the arrays; Mask stays 0, which the text
        /// properties treat as a whole-byte field.
        /// </summary>
        public PBAComparePathResult(PathDiffLevel level, string id, string path,
            int offset, byte[] sourceBytes, byte[] targetBytes)
        {
            Level = level;
            ID = id;
            Path = path;
            Offset = offset;
            SourceBytes = sourceBytes;
            TargetBytes = targetBytes;
        }

        /// <summary>
        /// Chains to the basic constructor, then builds Mask from bitSize bits counted downward
        /// from bit number bitOffset.
        /// </summary>
        public PBAComparePathResult(PathDiffLevel level, string id, string path,
            int offset, int bitOffset, int bitSize, byte[] sourceBytes, byte[] targetBytes)
            : this(level, id, path, offset, sourceBytes, targetBytes)
        {
            // A width of a full byte or more covers every bit, so bitOffset is ignored.
            if (bitSize >= 8)
            {
                this.Mask = 0xFF;
            }
            else if (bitSize > 0)
            {
                // Sets bits bitOffset down to bitOffset - bitSize + 1, for example bitOffset 5 and
                // bitSize 3 set bits 5, 4 and 3, giving 0x38.
                for (int i = 0; i < bitSize; i++)
                {
                    this.Mask |= (byte)(1 << (bitOffset - i));
                }
            }
            else
            {
                // A zero or negative width yields 0, which is shown like a whole byte.
                this.Mask = 0;
            }
        }
        
        public PathDiffLevel Level { get; set; }

        public string ID { get; private set; }

        public string Path { get; private set; }

        public int Offset { get; set; }

        public byte Mask { get; set; }

        public byte[] SourceBytes { get; set; }

        public byte[] TargetBytes { get; set; }

        /// <summary>
        /// True only when the target has no bytes and the source has some; when both are empty
        /// neither this nor IsSourceMiss is true.
        /// </summary>
        public bool IsTargetMiss
        {
            get
            {
                if ((TargetBytes == null || TargetBytes.Length == 0) &&
                    (SourceBytes != null) && (SourceBytes.Length > 0))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The reverse of IsTargetMiss: the source is null or empty while the target holds bytes.
        /// </summary>
        public bool IsSourceMiss
        {
            get
            {
                if (((SourceBytes == null) || (SourceBytes.Length == 0)) &&
                    (TargetBytes != null) && (TargetBytes.Length > 0))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Prints a header line, then two lines with the default codeplug bytes and the generated
        /// bytes, shown as hex.
        /// </summary>
        public string Description
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();

                strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                   "Diff Level={0} -- Block/Field Full Path={1}\tOffset={2} Mask=0x{3:X2}",
                   this.Level, this.Path, this.Offset, this.Mask));

                // Field and Log entries always show their bytes even when the lengths differ; with
                // a partial mask they also show the bit-field value of the first byte, or 0 for a
                // null or empty array.
                if ((this.Level == PathDiffLevel.Field) || (this.Level == PathDiffLevel.Log))
                {
                    if ((this.Mask == 0) || (this.Mask == 0xFF))
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tDefaultCodeplug=[{0}]", ToString(this.SourceBytes)));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tBllGenerated=[{0}]", ToString(this.TargetBytes)));
                    }
                    else
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tDefaultCodeplug=[{0}]\tValue=[{1}]", ToString(this.SourceBytes),
                            (this.SourceBytes == null || this.SourceBytes.Length == 0) ? 0 : GetMaskedValue(this.SourceBytes[0])));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tBllGenerated=[{0}]\tValue=[{1}]", ToString(this.TargetBytes),
                            (this.TargetBytes == null || this.TargetBytes.Length == 0) ? 0 : GetMaskedValue(this.TargetBytes[0])));
                    }
                }
                else
                {
                    // Other levels show bytes only when both arrays exist with equal lengths,
                    // otherwise only their lengths.
                    if ((this.SourceBytes != null) && (this.TargetBytes != null) &&
                        (this.SourceBytes.Length == this.TargetBytes.Length))
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tDefaultCodeplug=[{0}]", ToString(this.SourceBytes)));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tBllGenerated=[{0}]", ToString(this.TargetBytes)));
                    }
                    else
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tSource Length={0}", ToLengthString(this.SourceBytes)));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tTarget Length={0}", ToLengthString(this.TargetBytes)));
                    }
                }

                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Like Description but without the header line, with Source and Target labels, and with
        /// the masked value only for the Field level, so Log entries take the length-checked branch
        /// here.
        /// </summary>
        public string Summary
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                if (this.Level == PathDiffLevel.Field)
                {
                    if ((this.Mask == 0) || (this.Mask == 0xFF))
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tSource=[{0}]", ToString(this.SourceBytes)));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tTarget=[{0}]", ToString(this.TargetBytes)));
                    }
                    else
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tSource=[{0}]\tValue=[{1}]", ToString(this.SourceBytes),
                            (this.SourceBytes == null || this.SourceBytes.Length == 0) ? 0 : GetMaskedValue(SourceBytes[0])));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\tTarget=[{0}]\tValue=[{1}]", ToString(this.TargetBytes),
                            (this.TargetBytes == null || this.TargetBytes.Length == 0) ? 0 : GetMaskedValue(TargetBytes[0])));
                    }
                }
                else
                {
                    if ((this.SourceBytes != null) && (this.TargetBytes != null) &&
                        (this.SourceBytes.Length == this.TargetBytes.Length))
                    {
                        // The non-field lines get one more tab of indent than the field lines.
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\t\tSource=[{0}]", ToString(this.SourceBytes)));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\t\tTarget=[{0}]", ToString(this.TargetBytes)));
                    }
                    else
                    {
                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\t\tSource Length={0}", ToLengthString(this.SourceBytes)));

                        strBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture,
                          "\t\t\tTarget Length={0}", ToLengthString(this.TargetBytes)));
                    }
                }

                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Extracts the masked bits and shifts them down to bit 0, for example mask 0x38 and input
        /// 0xAC give (0xAC &amp; 0x38) &gt;&gt; 3 = 0x28 &gt;&gt; 3 = 5.
        /// </summary>
        private byte GetMaskedValue(byte input)
        {
            byte output = input;
            // A mask of 0 or 0xFF returns the byte unchanged; requiring a nonzero mask also keeps
            // the loop below from spinning forever.
            if ((this.Mask > 0) && (this.Mask < 0xFF))
            {
                byte offset = 0;
                byte shiftedMask = this.Mask;
                // Counts trailing zero bits of the mask to find how far the field sits from bit 0.
                while ((shiftedMask & 1) == 0)
                {
                    shiftedMask = (byte)(shiftedMask >> 1);
                    offset++;
                }

                output = (byte)((input & this.Mask) >> offset);
            }

            return output;
        }

        /// <summary>
        /// Null is reported as length "0", the same as an empty array.
        /// </summary>
        private static string ToLengthString(byte[] binary)
        {
            if (binary != null)
            {
                return binary.Length.ToString(CultureInfo.InvariantCulture);
            }

            return "0";
        }

        /// <summary>
        /// Formats bytes as comma-separated "0xNN" hex; null gives "-" while an empty array gives
        /// an empty string.
        /// </summary>
        private static string ToString(byte[] binary)
        {
            if (binary != null)
            {
                var hexValues = binary.Select(x =>
                {
                    return string.Format(CultureInfo.InvariantCulture,
                        "0x{0:X2}", x);
                });
                // Only the first 10 bytes are shown, so longer blocks are cut off without any
                // marker.
                return String.Join(", ", hexValues.Take(10));
            }

            return "-";
        }
    }
}
