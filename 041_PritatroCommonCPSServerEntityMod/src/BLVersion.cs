using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A codeplug (BL) version such as "06.01.00", perhaps after a release letter ("R20.00.00").
    /// The text is kept as given; comparisons use its numbers. An empty text, or one that is only a tag, stands for no version: DefaultVersion, an open bound of a range.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BLVersion : IComparable<BLVersion>
    {
        /// <summary>
        /// The number of an empty version. No value is shown in the code: 0.0.0 is taken, so that
        /// no version sorts below it.
        /// </summary>
        public static readonly Version DefaultVersion = new Version(0, 0, 0);

        public static readonly BLVersion DefaultBLVersion = new BLVersion(string.Empty);

        [DataMember]
        private string text;

        [DataMember]
        public Version version { get; set; }

        /// <summary>
        /// No version yet (the empty version).
        /// </summary>
        public BLVersion() : this(string.Empty)
        {
        }

        public BLVersion(string versionText)
        {
            this.text = versionText;
            // A text that is only a tag ("IA") holds no numbers, so it is no version either.
            string numbers = new string((versionText ?? string.Empty).Trim().SkipWhile(char.IsLetter).ToArray());
            this.version = numbers.Length == 0 ? DefaultVersion : Version.Parse(numbers);
        }

        /// <summary>
        /// CompareTo with the order reversed, for sorting the newest version first.
        /// </summary>
        public int CompareTo_Descending(BLVersion other)
        {
            return -CompareTo(other);
        }

        public int CompareTo(BLVersion other)
        {
            if (other == null)
            {
                return 1;
            }
            return Compare(this.version, other.version);
        }

        private static int Compare(Version first, Version second)
        {
            if (first == null)
            {
                return second == null ? 0 : -1;
            }
            return first.CompareTo(second);
        }

        private static int Compare(BLVersion first, BLVersion second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null) ? 0 : -1;
            }
            return first.CompareTo(second);
        }

        public static bool operator ==(BLVersion first, BLVersion second)
        {
            return Compare(first, second) == 0;
        }

        public static bool operator !=(BLVersion first, BLVersion second)
        {
            return Compare(first, second) != 0;
        }

        public static bool operator <(BLVersion first, BLVersion second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(BLVersion first, BLVersion second)
        {
            return Compare(first, second) > 0;
        }

        public static bool operator <=(BLVersion first, BLVersion second)
        {
            return Compare(first, second) <= 0;
        }

        public static bool operator >=(BLVersion first, BLVersion second)
        {
            return Compare(first, second) >= 0;
        }

        public override bool Equals(object obj)
        {
            return obj is BLVersion other && Compare(this, other) == 0;
        }

        public override int GetHashCode()
        {
            return this.version == null ? 0 : this.version.GetHashCode();
        }

        /// <summary>
        /// The same version without the zero numbers that end it after major and minor ("06.01.00"
        /// gives "06.01"), so that a version written with more or fewer numbers compares equal.
        /// </summary>
        public BLVersion Trim()
        {
            if (string.IsNullOrWhiteSpace(this.text))
            {
                return this;
            }

            var parts = new List<string>(this.text.Trim().Split('.'));
            while (parts.Count > 2 && int.Parse(parts[parts.Count - 1], CultureInfo.InvariantCulture) == 0)
            {
                parts.RemoveAt(parts.Count - 1);
            }

            return new BLVersion(string.Join(".", parts));
        }

        /// <summary>
        /// True when both versions have the same major and minor (mid) numbers: "06.01.02" and
        /// "06.01.00" are equal so.
        /// </summary>
        public bool EqualsMajMid(BLVersion other)
        {
            return other != null && this.version.Major == other.version.Major && this.version.Minor == other.version.Minor;
        }

        /// <summary>
        /// The release letter that leads the text, or '\0' when there is none.
        /// </summary>
        public char ReleaseChar => string.IsNullOrWhiteSpace(this.text) || !char.IsLetter(this.text.Trim()[0]) ? '\0' : this.text.Trim()[0];

        /// <summary>
        /// The numbers alone in their plain form ("R20.00.00" gives "20.0.0").
        /// </summary>
        public string ToStandVersionString()
        {
            return this.version.ToString();
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
